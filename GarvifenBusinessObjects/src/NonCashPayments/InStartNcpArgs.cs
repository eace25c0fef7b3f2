using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.NonCashPayments
{
    /// <summary>
    /// Объект, передаваемый в метод инициации НБП
    /// </summary>
    [DataContract(Name = "InStartNcpArgs", Namespace = "")]
    public class InStartNcpArgs
    {
        /// <summary>
        /// Метод оплаты
        /// </summary>
        [DataMember]
        public Int32 PayMethodId { get; set; }
        /// <summary>
        /// Сумма к зачислению в рублях
        /// </summary>
        [DataMember]
        public Decimal PayAmount { get; set; }
        /// <summary>
        /// Сумма комиссии в рублях
        /// </summary>
        [DataMember]
        public Decimal CommAmount { get; set; }
        /// <summary>
        /// Идентификатор платежа
        /// </summary>
        [DataMember]
        public Int64? PayId { get; set; }
        /// <summary>
        /// Идентификатор сервиса
        /// </summary>
        [DataMember]
        public Int32? ServiceId { get; set; }
        /// <summary>
        /// Дополнительные параметры
        /// </summary>
        [DataMember]
        public Dictionary<String, Object> Props { get; set; }
        /// <summary>
        /// URL перенаправления клиента после завершения процесса оплаты (успех, ошибка)
        /// </summary>
        [DataMember]
        public String RedirectUrl { get; set; }
        /// <summary>
        /// URL Оповещения об обработанном платеже
        /// </summary>
        [DataMember]
        public String NotificationUrl { get; set; }
        /// <summary>
        /// URL редиректа в специальном формате (например адрес полусервера внутри терминала)
        /// </summary>
        [DataMember]
        public String InternalRedirectUrl { get; set; }
        /// <summary>
        /// Ссылка на страницу с которой пошел платеж для специальной логики возврата на эту же страницу после успешного платежа
        /// </summary>
        [DataMember]
        public String SourceUrl { get; set; }
        /// <summary>
        /// Блокировки
        /// </summary>
        [DataMember]
        public IEnumerable<KioskLockNcp> KioskLockNcp { get; set; }
        /// <summary>
        /// Логин
        /// </summary>
        [DataMember]
        public string Login { get; set; }
        /// <summary>
        /// Параметры Вида платежа
        /// </summary>
        [DataMember]
        public Dictionary<String, Object> PaymentParams { get; set; }

        public String PropsStr
        {
            get
            {
                // Each pair is written as "key=value;". ';' and '=' inside values are escaped as
                // %3B and %3D so the string can be split back. Keys are not escaped, and a null
                // value gives "key=;". This returns null when Props is null and an empty string
                // when Props is empty.
                return Props?.Aggregate(string.Empty, (current, de) => current + (de.Key + "=" + (de.Value == null ? null : de.Value.ToString().Replace(";", "%3B").Replace("=", "%3D")) + ";"));
            }
        }

        public String PaymentParamsStr
        {
            get
            {
                return PaymentParams?.Aggregate(string.Empty, (current, de) => current + (de.Key + "=" + (de.Value == null ? null : de.Value.ToString().Replace(";", "%3B").Replace("=", "%3D")) + ";"));
            }
        }

        /// <summary>
        /// Same format as PropsStr, but each value is masked by HideMiddle before escaping. The
        /// escape step runs after masking, so a masked-out ';' never appears.
        /// </summary>
        public String PropsStrHidden
        {
            get
            {
                return Props?.Aggregate(string.Empty, (current, de) => current + (de.Key + "=" + HideMiddle(de.Value == null ? null : de.Value.ToString())?.Replace(";", "%3B").Replace("=", "%3D") + ";"));
            }
        }
        /// <summary>
        /// ID ПВИ, по которому будет происходить возврат при отмене платежа
        /// </summary>
        [DataMember]
        public Int64? PayoutId { get; set; }

        #region Overrides of Object

        public override string ToString()
        {
            // The masked PropsStrHidden is used so that logging does not expose full parameter
            // values. PaymentParams are not logged.
            return $"Метод оплати: {PayMethodId}, сума на рахунок:{PayAmount}, комісія:{CommAmount}, параметри:{PropsStrHidden}";
        }

        /// <summary>
        /// This keeps roughly a quarter of the text at each end and stars the rest. For example,
        /// "1234567890" has length 10, maskSize 5, and 5 stars, and gives "12*****90". Length 1
        /// gives "" plus the whole text, and length 3 gives "*23". The star count is length -
        /// maskSize, and for odd lengths with maskSize &gt; 1 the output is one character shorter
        /// than the input. For example, "1234567" gives "1****7".
        /// </summary>
        public string HideMiddle(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;

            int maskSize = Math.Max(text.Length / 2, 1);
            string mask = new string('*', text.Length - maskSize);

            // When maskSize is 1 (lengths 1 to 3), no prefix is kept and only the last character
            // is shown.
            if (maskSize > 1)
            {
                string prefix = text.Substring(0, maskSize / 2);
                string suffix = text.Substring(text.Length - maskSize / 2);
                return prefix + mask + suffix;
            }

            string shortSuffix = text.Substring(text.Length - maskSize);
            return mask + shortSuffix;
        }

        #endregion
    }
}
