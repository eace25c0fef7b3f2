using System.Collections.Generic;
using System.Xml.Serialization;


namespace Garvifen.BusinessObjects
{
	/// <summary>
	/// One order line with its products, input variables and optional commission rules that replace
	/// the defaults.
	/// </summary>
	public class OrderProducts
	{
        public int ServiceId { get; set; }
        public long PayId { get; set; }
		public string Name { get; set; }
		public decimal? Cost { get; set; }
		public decimal PaidAmount { get; set; }
		/// <summary>
		/// Remaining amount to pay, for example Cost 100 with PaidAmount 30 gives 70. It stays null
		/// while Cost is unknown and may go negative after overpayment.
		/// </summary>
		public decimal? Amount 
		{ 
			get
			{
				if (Cost == null)
					return null;
				return Cost.GetValueOrDefault() - PaidAmount;
			}
		}
		public string PropsStr { get; set; }
		public bool IsSelected { get; set; }
		public bool AllowSelection { get; set; }
		public bool AllowEdit { get; set; }

		public bool ProhibitEditingOnMultipleServicesPage { get; set; }
		public bool ConvertProductsToServices { get; set; }
	    public bool UseRadioButtonToSelect { get; set; }

		public IEnumerable<Variable> Variables { get; set; }

        [XmlArrayItem("Product")]
        public IEnumerable<Product> Products { get; set; }

        [XmlArrayItem("Commission")]
        public IList<Commission> CommissionsOverride { get; set; }
	}
}
