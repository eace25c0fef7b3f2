using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Garvifen.BusinessObjects.Client;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// A product with price, discount and quantity, raising change notifications for binding.
    /// </summary>
    public class Product : IClientServiceConvertible, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }

        public int ServiceId { get; set; }
        public string Name { get; set; }

        public bool NeedToRecalculateCost { get; set; }

        /// <summary>
        /// Defaults to true unless set otherwise.
        /// </summary>
        public bool AutoProceed { get; set; } = true;

        private decimal? _cost;

        private decimal? _price;
        private decimal? _discount;

        private int? _quantity;
        /// <summary>
        /// The getter never returns null; unset means 1. A change also notifies Cost, since Cost
        /// depends on Quantity.
        /// </summary>
        public int? Quantity {   
            get { return _quantity ?? 1; } 
            set {
                _quantity = value;
                OnPropertyChanged("Quantity");
                OnPropertyChanged("Cost");
            } 
        }
        /// <summary>
        /// Read as a fraction: 0.1 means 10% off. Null reads back as 0.
        /// </summary>
        public decimal? Discount
        {
            get { return _discount.GetValueOrDefault(); }
            set { _discount = value; }
        }
        /// <summary>
        /// Null reads back as 0.
        /// </summary>
        public decimal? Price
        {
            get { return _price.GetValueOrDefault(); }
            set { _price = value; }
        }

        /// <summary>
        /// Computed as Price * (1 - Discount) * Quantity, for example 50 * (1 - 0.1) * 2 = 90. The
        /// result is used when recalculation is forced or no cost was stored; otherwise the stored
        /// cost wins.
        /// </summary>
        public decimal? Cost
        {
            get
            {
                const decimal One = 1;
                if (NeedToRecalculateCost)
                {
                    return (Price * (One - Discount)) * Quantity;
                }
                if (_cost == null)
                {
                    return (Price * (One - Discount)) * Quantity;
                }
                return _cost;     
            }
            set
            {
                _cost = value;
                OnPropertyChanged("Cost");
            }
        }
        public string Properties { get; set; }
        public IList<Variable> Variables { get; set; }

        [JsonIgnore]
        public decimal? PayAmount
        {
            get
            {
                return _price ?? Cost;
            }
        }

        [JsonIgnore]
        public string PropsStr { get { return Properties; } }

        public string ProductId { get; set; }
        public bool AllowEditCost { get; set; }
        public bool AllowEditQuantity { get; set; }
        public bool ProhibitEditingOnMultipleServicesPage { get; set; }

        private bool _hideQuantity;
        /// <summary>
        /// Raises the change notification only when the value actually changes.
        /// </summary>
        public bool HideQuantity {
            get
            {
                return _hideQuantity;
            }
            set
            {
                if (_hideQuantity == value)
                    return;

                _hideQuantity = value;

                OnPropertyChanged("HideQuantity");
            }
        }

        [JsonIgnore]
        public string PropsStrHidden
        {
            get
            {
                return string.Empty;
            }
        }

        [XmlArrayItem("Commission")]
        public IList<Commission> CommissionsOverride { get; set; }

        public long PayId { get; set; }
    }
}
