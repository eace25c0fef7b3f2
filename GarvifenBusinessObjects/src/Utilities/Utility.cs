using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Utilities
{
    /// <summary>
    /// Payable service with its parameters; null fields are left out of the payload, while
    /// IsPartialPayAllowed is always sent.
    /// </summary>
    [DataContract(Name = "Utility", Namespace = "")]
    public class Utility
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Id { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// Признак, нужно ли оплачивать(null - информация не предоставлена,можно отображать только параметры )
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool? NeedToPay { get; set; }

        /// <summary>
        /// Признак, можно ли оплачивать
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public bool IsPartialPayAllowed { get; set; }

        /// <summary>
        /// Формат описания
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string DescFormat { get; set; }

        /// <summary>
        /// Формат долга
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string DebtFormat { get; set; }

        /// <summary>
        /// Дополнительные параметры услуги
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public List<UtilityParameter> Parameters { get; set; }

        /// <summary>
        /// Минимальная сумма для оплаты(для случая если NeedToPay = true)
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public decimal? PayMinPartialPay { get; set; }

        /// <summary>
        /// Максимальная сумма для оплаты(для случая если NeedToPay = true)
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public decimal? PayMaxPartialPay { get; set; }

        /// <summary>
        /// Проверяет заполненость параметра 
        /// </summary>
        /// <param name="name"></param>
        /// <exception cref="Exception">Отсутствует обязательное значение в поле "nameValue"</exception>
        /// <example>param.CheckParamOnEmpty("accNumber"); param.CheckParamOnEmpty("БИК")</example>
        public void CheckParamOnEmpty(string name)
        {
            // A missing parameter is treated like an empty one and throws. Parameters must not be
            // null. With duplicate names the first match wins.
            var convertedParam = UtilityHelper.Value<string>(Parameters.FirstOrDefault(x => x.Name == name));
            if (string.IsNullOrEmpty(convertedParam))
                throw new Exception("Отсутствует обязательное значение в поле \"" + name + "\"");
        }

        /// <summary>
        /// Возвращает значение указанного параметра, приведенного к указанному типу
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name">Имя поля параметра</param>
        /// <example>param.GetParamValue&lt;int&gt;("accNumber"); param.GetParamValue&lt;DateTime&gt;("birthday")</example>
        /// <returns></returns>
        public T GetParamValue<T>(string name)
        {
            // A missing parameter converts like an empty value: default for nullable T, "" for
            // string, otherwise an exception.
            return UtilityHelper.Value<T>(Parameters.FirstOrDefault(x => x.Name == name));
        }
    }
}
