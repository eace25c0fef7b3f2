using System;
using System.ComponentModel;
using System.Xml;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Each setter raises PropertyChanged only when the value actually changes, so bound views are
    /// not refreshed for repeated assignments.
    /// </summary>
    public class PassengerInfoItem : INotifyPropertyChanged
    {
        #region members

        private int itemNumber;
        private string dateBirthday;
        private string numberStudentTicket;
        private string numberISIC;
        private string firstName;
        private string lastName;
        private string shortName;
        private string discountShortName;
        private decimal ticketCost;

        #endregion

        #region properties

        public int ItemNumber
        {
            get { return itemNumber; }
            set
            {
                if (itemNumber != value)
                {
                    itemNumber = value;
                    NotifyPropertyChanged("ItemNumber");
                }
            }
        }
        public string DateBirthday
        {
            get { return dateBirthday; }
            set
            {
                if (dateBirthday != value)
                {
                    dateBirthday = value;
                    NotifyPropertyChanged("DateBirthday");
                }
            }
        }
        public string NumberStudentTicket
        {
            get { return numberStudentTicket; }
            set
            {
                if (numberStudentTicket != value)
                {
                    numberStudentTicket = value;
                    NotifyPropertyChanged("NumberStudentTicket");
                }
            }
        }
        public string NumberISIC
        {
            get { return numberISIC; }
            set
            {
                if (numberISIC != value)
                {
                    numberISIC = value;
                    NotifyPropertyChanged("NumberISIC");
                }
            }
        }
        public string FirstName
        {
            get { return firstName; }
            set
            {
                if (firstName != value)
                {
                    firstName = value;
                    NotifyPropertyChanged("FirstName");
                }
            }
        }
        public string LastName
        {
            get { return lastName; }
            set
            {
                if (lastName != value)
                {
                    lastName = value;
                    NotifyPropertyChanged("LastName");
                }
            }
        }
        public string ShortName
        {
            get { return shortName; }
            set
            {
                if (shortName != value)
                {
                    shortName = value;
                    NotifyPropertyChanged("ShortName");
                }
            }
        }
        public string DiscountShortName
        {
            get { return discountShortName; }
            set 
            {
                if (discountShortName != value)
                {
                    discountShortName = value;
                    NotifyPropertyChanged("DiscountShortName");
                }
            }
        }
        public decimal TicketCost
        {
            get { return ticketCost; }
            set
            {
                if (ticketCost != value)
                {
                    ticketCost = value;
                    NotifyPropertyChanged("TicketCost");
                }
            }
        }

        #endregion // properties

        #region constructors

        public PassengerInfoItem() { }

        /// <summary>
        /// Only the short name, birthday, student ticket, ISIC number and cost come from the node;
        /// item number, first, last and discount names stay unset.
        /// </summary>
        public PassengerInfoItem(XmlNode node)
        {
            this.ShortName = DispatcherCommon.GetNodeValue(node, "SHORT_NAME");
            this.DateBirthday = DispatcherCommon.GetNodeValue(node, "PASSENGER_BIRTHDAY");
            this.NumberStudentTicket = DispatcherCommon.GetNodeValue(node, "PASSENGER_STUDENT_TICKET");
            this.NumberISIC = DispatcherCommon.GetNodeValue(node, "PASSENGER_ISIC_NUMBER");
            // A comma is turned into a dot so "12,50" and "12.50" both parse as 12.50 under the
            // invariant culture.
            string costStr = DispatcherCommon.GetNodeValue(node, "COST").Replace(",", ".");
            // Throws if COST is empty or not a number, so a bad node leaves the object unbuilt.
            this.TicketCost = decimal.Parse(costStr, System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion // constructors

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String name)
        {
            // Checking for subscribers first avoids a null delegate call when nothing is bound.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion // INotifyPropertyChanged Members

    }
}
