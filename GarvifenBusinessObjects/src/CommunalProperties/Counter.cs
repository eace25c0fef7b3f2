using System.ComponentModel;
using Garvifen.BusinessObjects.CommunalProperties.DTO;

namespace Garvifen.BusinessObjects.CommunalProperties
{
    /// <summary>
    /// A meter reading. Previous and current readings give the consumption, and the tariff gives
    /// the charge.
    /// </summary>
    public class Counter : INotifyPropertyChanged
    {
        private int _id;
        private string _name;
        private decimal _previousIndicators;
        private decimal _currentIndicators;
        private decimal? _tariff;
        private decimal? _paySum;
        private CounterType _counterType;
        private bool _allowPaySumEdit = true;
        private bool _requiredToEnter;

        public int Id
        {
            get => _id; 
            set
            {
                if (_id == value)
                    return; 
                _id = value;
                NotifyPropertyChanged("Id");
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                    return;
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        public decimal PreviousIndicators
        {
            get => _previousIndicators;
            set
            {
                if (_previousIndicators == value)
                    return;

                _previousIndicators = value;
                NotifyPropertyChanged("PreviousIndicators");
                // DifferenceInIndicators depends on both readings, so it is raised as well.
                NotifyPropertyChanged("DifferenceInIndicators");
            }
        }

        public decimal CurrentIndicators 
        {
            get => _currentIndicators;
            set
            {
                if (_currentIndicators == value)
                    return;
                _currentIndicators = value;
                NotifyPropertyChanged("CurrentIndicators"); 
                NotifyPropertyChanged("DifferenceInIndicators");
            }
        }

        /// <summary>
        /// The getter has a side effect: it sets PaySum when editing is allowed, a tariff is set
        /// and the difference is positive. Example: 120 - 100 = 20, at tariff 1.5 PaySum becomes
        /// 30. A negative difference gives 0 and keeps PaySum unchanged.
        /// </summary>
        public decimal DifferenceInIndicators
        {
            get
            {
                var result = CurrentIndicators - PreviousIndicators;
                var difference = result > 0 ? result : 0;
                if (AllowPaySumEdit)
                {
                    if (Tariff.HasValue && difference > 0)
                        PaySum = difference * Tariff.Value;
                }  
                
                return difference;
            }
        }

        public decimal? Tariff
        {
            get => _tariff;
            set
            {
                if (_tariff == value)
                    return;
                _tariff = value;
                // Changing the tariff does not recompute PaySum until DifferenceInIndicators is
                // read again.
                NotifyPropertyChanged("Tariff");


            }
        }

        public decimal? PaySum
        {
            get => _paySum;
            set
            {
                if (_paySum == value)
                    return;

                _paySum = value;
                NotifyPropertyChanged("PaySum");
            }
        }

        public CounterType CounterType 
        {
            get => _counterType;
            set
            {
                if (_counterType == value)
                    return;

                _counterType = value;
                NotifyPropertyChanged("CounterType");
            }
        }

        public bool AllowPaySumEdit
        {
            get => _allowPaySumEdit;
            set
            {
                if (_allowPaySumEdit == value)
                    return;

                _allowPaySumEdit = value;
                NotifyPropertyChanged("AllowPaySumEdit");
            }
        }

        public bool RequiredToEnter
        {

            get => _requiredToEnter;
            set
            {
                if (_requiredToEnter == value)
                    return;
                _requiredToEnter = value;
                NotifyPropertyChanged("RequiredToEnter");
            }
        }

        /// <summary>
        /// A reading of exactly 0 counts as not entered.
        /// </summary>
        public bool IsEntered => CurrentIndicators != 0;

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
        /// Shallow copy: the PropertyChanged subscribers are copied as well, so the copy notifies
        /// the same handlers.
        /// </summary>
        public Counter Copy()
        {
            return MemberwiseClone() as Counter;
        }
    }
}
