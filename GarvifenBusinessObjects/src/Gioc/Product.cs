using Garvifen.BusinessObjects.Gioc.ItemData;
using System;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.Gioc
{
    /// <summary>
    /// Billed utility service for one account, with amounts, bank details and meters.
    /// </summary>
    public class Product
    {
        public string ProductId { get; set; }

        public int ServiceId { get; set; }

        public long Account { get; set; }

        public string Address { get; set; }
        
        public string UserName { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The amounts are null when the biller gives none.
        /// </summary>
        public decimal? RecommendedSum { get; set; }

        public decimal? MinSum { get; set; }

        public decimal? MaxSum { get; set; }

        public decimal? Debt { get; set; }

        public DateTime? Date { get; set; }

        public BankingDetails BankingDetails { get; set; }

        /// <summary>
        /// Meter readings for the service; Parameters.MetersOnly marks a bill of meters only.
        /// </summary>
        public List<Meter> Meters { get; set; }

        public Parameters Parameters { get; set; }
    }
}
