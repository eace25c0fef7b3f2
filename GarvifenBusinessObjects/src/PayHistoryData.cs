#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Read-only record of a past payment transaction, serialized as a data contract.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PayHistoryData
    {
        #region Properties

        [DataMember]
        public int TranCod { get; set; }

        [DataMember]
        public DateTime? DocBankDate { get; set; }

        [DataMember]
        public String DocNumber { get; set; }

        [DataMember]
        public String PayerOkpo { get; set; }

        [DataMember]
        public String PayerName { get; set; }

        [DataMember]
        public String DestName { get; set; }

        [DataMember]
        public String DestOkpo { get; set; }

        [DataMember]
        public decimal TranSum { get; set; }

        [DataMember]
        public String TranDest { get; set; }

        [DataMember]
        public String CloseDealer { get; set; }

        [DataMember]
        public String CreditAccauntCod { get; set; }

        [DataMember]
        public String HandlingMessage { get; set; }

        [DataMember]
        public String CreditAccountNumber { get; set; }

        [DataMember]
        public String BankName { get; set; }

        [DataMember]
        public DateTime? DocDate { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Assigns every property one to one. There is no parameterless constructor, and
        /// CloseDealer is left unset.
        /// </summary>
        public PayHistoryData(
              int tranCod
            , DateTime? docBankDate
            , String docNumber
            , String payerOkpo
            , String payerName
            , String destName
            , String destOkpo
            , decimal tranSum
            , String tranDest
            , String creditAccauntCod
            , String handlingMessage
            , String creditAccountNumber
            , String bankName
            , DateTime? docDate)
        {
            TranCod = tranCod;
            DocBankDate = docBankDate;
            DocNumber = docNumber;
            PayerOkpo = payerOkpo;
            PayerName = payerName;
            DestName = destName;
            DestOkpo = destOkpo;
            TranSum = tranSum;
            TranDest = tranDest;
            CreditAccauntCod = creditAccauntCod;
            HandlingMessage = handlingMessage;
            CreditAccountNumber = creditAccountNumber;
            BankName = bankName;
            DocDate = docDate;
        }

        #endregion
    } // PayHistoryData
}
