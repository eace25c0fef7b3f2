using Garvifen.BusinessObjects.Client;
using Garvifen.BusinessObjects.CommunalProperties.DTO;
using Garvifen.BusinessObjects.Service;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Interfaces.ClientService;
using IClientService = Interfaces.ClientService.IClientService;

namespace Garvifen.BusinessObjects.CommunalProperties
{
    public class CommunalUtility : IComunalClientServiceConvertible, INotifyPropertyChanged
    { 
        public int _serviceId;
        public string _serviceName;
        public string _personalAccountNumber;
        public bool _utilityToPay;
        public decimal? _payAmount;
        public int ServiceId { get; set; }

        public string ServiceName
        {
            // When a client service is attached, its name takes precedence over the stored name.
            get { return IsService ? Service.Service.Name : _serviceName; }
            set => _serviceName = value;
        }

        /// <summary>
        /// May be Name, e.g. "Internet 10 Mbs" or account number
        /// </summary>
        public string PersonalAccountNumber { get; set; }

        /// <summary>
        /// Message to display in list 
        /// </summary>
        public string Message { get; set; }

        public string HeaderText { get; set; }

        public decimal? PayAmount
        {
            // Negative amounts read as 0, but the stored value stays negative. Setting -5 reads
            // back 0.
            get => _payAmount.HasValue && _payAmount < 0 ? 0 : _payAmount; 
            set
            {
                // Setting an equal value raises no event.
                if(_payAmount == value)
                    return;

                _payAmount = value;
                NotifyPropertyChanged("PayAmount");
            }
        }

        public decimal? FixedPrice { get; set; }

        public bool IsFixedPrice { get; set; }

        public decimal Debt { get; set; }

        public bool IsRest { get; set; }

        public bool PayAmountRequired { get; set; }

        public bool UtilityToPay
        {
            get => _utilityToPay;  
            set
            {
                if (_utilityToPay == value)
                    return;
                _utilityToPay = value;
                NotifyPropertyChanged("UtilityToPay");
            }
        }

        /// <summary>
        /// Only optional items with a positive amount can be selected.
        /// </summary>
        public bool SelectionAllowed => !RequiredToPay && PayAmount.GetValueOrDefault() > 0;

        /// <summary>
        /// AlwaysSend forces sum entry even when selection isn't allowed.
        /// </summary>
        public bool NeedEnterSum => SelectionAllowed || AlwaysSend;

        public bool RequiredToPay { get; set; }

        public bool ProhibitEditingOnMultipleServicesPage { get; set; }


        public ServiceTypeIcon ServiceType { get; set; }

        public Dictionary<string, string> PayerInfo { get; set; }

        public IClientService Service { get; set; }
       
        public bool IsService => Service != null;
       
        public string PropsStr { get; set; }
        
        public string PropsStrHidden { get; set; }

        public IList<Variable> Variables { get; set; }

        private IClientService _utilityService;
        public IClientService UtilityService
        {
            get => _utilityService; 
            // Also raises ServiceInfo, because ServiceInfo is derived from UtilityService.
            set
            {
                _utilityService = value;
                NotifyPropertyChanged("UtilityService");
                NotifyPropertyChanged("ServiceInfo");
            }
        }

        public ServiceInfo ServiceInfo => UtilityService?.Service; 
  
        public IList<Commission> CommissionsOverride { get; set; }

        public long PayId { get; set; }

        public List<Counter> Counters { get; set; } = new List<Counter>();

        /// <summary>
        /// True when counters are null or empty, or when every required counter is entered.
        /// </summary>
        public bool CountersIsEntered => Counters == null || Counters.All(x => !x.RequiredToEnter || x.RequiredToEnter && x.IsEntered);

        public bool AlwaysSend { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// False when Counters is null, since the lifted comparison gives false.
        /// </summary>
        public bool EnableCounterEnterButton => Counters?.Count > 0; 
    }
}
