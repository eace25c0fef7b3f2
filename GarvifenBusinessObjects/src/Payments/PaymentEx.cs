using System;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// Payment with access to named parameters parsed from Properties.
    /// </summary>
    public class PaymentEx : Payment 
    {
        private Dictionary<string, string> dictionary;

        /// <summary>
        /// Parsed once and cached, so later changes to Properties are not seen. A null Properties
        /// throws here.
        /// </summary>
        public Dictionary<string, string> ParamDict {
            get {
                if (dictionary == null) {
                    dictionary = new Dictionary<string, string>();
                    var array = Properties.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var arr in array) {
                        // Empty parts are removed, so "k=" and "k" both map to an empty value,
                        // while "k=a=b" gives 3 parts and also maps to empty. Add throws on a
                        // duplicate key.
                        var param = arr.Split(new[] {'='}, StringSplitOptions.RemoveEmptyEntries);
                        if(param.Length == 2) 
                            dictionary.Add(param[0], param[1]);
                        else
                            dictionary.Add(param[0], string.Empty);
                    }
                }
                return dictionary;
            }
        }

        /// <summary>
        /// Each accessor returns null when its key is absent.
        /// </summary>
        public string PayerName {
            get { 
                return ParamDict.ContainsKey("payer_name") ? ParamDict["payer_name"] : null;
            }
        }

        public string DestName {
            get {
                return ParamDict.ContainsKey("dest_name") ? ParamDict["dest_name"] : null;
            }
        }

        public string TranDest {
            get {
                return ParamDict.ContainsKey("tran_dest") ? ParamDict["tran_dest"] : null;
            }
        }

        public string TelNumber {
            get {
                return ParamDict.ContainsKey("tel_number") ? ParamDict["tel_number"] : null;
            }
        }

        public string SendSms {
            get {
                return ParamDict.ContainsKey("send_sms") ? ParamDict["send_sms"] : null;
            }
        }

        public string CreditAccountNumber {
            get {
                return ParamDict.ContainsKey("credit_account_number") ? ParamDict["credit_account_number"] : null;
            }
        }

        public string AccountNumber {
            get {
                return ParamDict.ContainsKey("acc_number") ? ParamDict["acc_number"] : null;
            }
        }

        public string RecipientName {
            get {
                return ParamDict.ContainsKey("recipient_name") ? ParamDict["recipient_name"] : null;
            }
        }

        public string RecipientInn {
            get {
                return ParamDict.ContainsKey("recipient_inn") ? ParamDict["recipient_inn"] : null;
            }
        }

        public string DestOkpo {
            get {
                return ParamDict.ContainsKey("dest_okpo") ? ParamDict["dest_okpo"] : null;
            }
        }

        public string CreditMfo {
            get {
                return ParamDict.ContainsKey("credit_mfo") ? ParamDict["credit_mfo"] : null;
            }
        }
    }
}
