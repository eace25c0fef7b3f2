using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.NonCashPayments
{
    /// <summary>
    /// Представляет объект, который используется для контроля параметров, посредством которых клиент производит
    /// плптеж.
    /// </summary>
    [DataContract(Name = "InValidateNcpArgs", Namespace = "")]
    public class InValidateNcpArgs
    {
        /// <summary>
        /// Идентификатор метода оплаты.
        /// </summary>
        [DataMember]
        public int PayMethodId { get; set; }

        /// <summary>
        /// Сумма на зачисление по вводу купюр.
        /// </summary>
        [DataMember]
        public decimal PayAmount { get; set; }

        /// <summary>
        /// Идентификатор оплаты.
        /// </summary>
        [DataMember]
        public long? PayId { get; set; }

        /// <summary>
        /// Комиссия.
        /// </summary>
        [DataMember]
        public decimal CommAmount { get; set; }

        /// <summary>
        /// Идентификатор сервиса.
        /// </summary>
        [DataMember]
        public int? ServiceId { get; set; }

        /// <summary>
        /// Словарь<'Имя переменной', 'Значение'> параметров платежа.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> Props { get; set; }

        /// <summary>
        /// Sent with the validation request alongside the payment parameters.
        /// </summary>
        [DataMember]
        public IEnumerable<KioskLockNcp> KioskLockNcp { get; set; }

        /// <summary>
        /// Builds a "key=value;" string, for example {a:"x;y"} gives "a=x%3By;". Only values are
        /// escaped, not keys. A null value gives "a=;", and a null Props gives null.
        /// </summary>
        public string PropsStr
        {
            get
            {
                return Props?.Aggregate(string.Empty
                    , (current, de) => current + de.Key + "=" + de.Value?.ToString().Replace(";", "%3B").Replace("=", "%3D") + ";");
            }
        }

        /// <summary>
        /// The same format as PropsStr, but each value is first masked by HideMiddle. It is used
        /// for logging through ToString.
        /// </summary>
        public string PropsStrHidden
        {
            get
            {
                return Props?.Aggregate(string.Empty
                    , (current, de) => current + de.Key + "=" + HideMiddle(de.Value?.ToString())?.Replace(";", "%3B").Replace("=", "%3D") + ";");
            }
        }

        /// <summary>
        /// Идентификатор выплаты
        /// </summary>
        [DataMember]
        public long? PayoutId { get; set; }

        public override string ToString()
        {
            // Logs the masked parameters so full values stay out of the text.
            return $"Метод оплати: {PayMethodId}, сума на рахунок:{PayAmount}, комісія:{CommAmount}, параметри:{PropsStrHidden}";
        }

        /// <summary>
        /// Masks roughly the middle of the text. Null or empty input is returned unchanged.
        /// </summary>
        public string HideMiddle(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            // count is half the length, with a minimum of 1. The stars number length minus count.
            var count = Math.Max(text.Length / 2, 1);
            string newString = new string('*', text.Length - count);
            string res;

            // For "1234567890", count is 5, giving "12" + "*****" + "90" = "12*****90".
            if (count > 1)
            {
                string first = text.Substring(0, count / 2);
                string last = text.Substring(text.Length - count / 2);

                res = first + newString + last;
            }
            else
            {
                // For short text count is 1, so only the last character stays. For "abc" this
                // gives "**c".
                string last = text.Substring(text.Length - count);
                res = newString + last;
            }


            return res;
        }
    }
}
