namespace Garvifen.BusinessObjects.Gioc.ItemData
{
    /// <summary>
    /// Recipient bank: name, MFO code and correspondent account.
    /// </summary>
    public class Bank
    {
        /// <summary>
        /// Наименование банка получателя
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// МФО банка получателя
        /// </summary>
        public string Mfo { get; set; }

        /// <summary>
        /// Корреспондентский счет в банке получателя
        /// </summary>
        public string Account { get; set; }
    }

    /// <summary>
    /// Payment details: recipient, payer and the legal entity named in the payment narrative.
    /// </summary>
    public class BankingDetails
    {
        /// <summary>
        /// Информация о получателе
        /// </summary>
        public Payee Payee { get; set; }

        /// <summary>
        /// Payer is held as plain text.
        /// </summary>
        public string Payer { get; set; }

        public Narrative Narrative { get; set; }
    }

    /// <summary>
    /// A single meter line with tariff, readings and the amount charged.
    /// </summary>
    public class Meter
    {
        /// <summary>
        /// Уникальный идентификатор услуги
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Название услуги (счетчика)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Тариф
        /// </summary>
        public decimal Tariff { get; set; }

        /// <summary>
        /// Единицы измерения
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Предыдущее значение
        /// </summary>
        public decimal OldValue { get; set; }

        /// <summary>
        /// Новое значение
        /// </summary>
        public decimal NewValue { get; set; }

        /// <summary>
        /// Начисленная сумма
        /// </summary>
        public decimal Sum { get; set; }

        /// <summary>
        /// Льготы
        /// </summary>
        public Privilege Privilege { get; set; }
    }

    /// <summary>
    /// Legal entity named in the payment narrative, with its tax number.
    /// </summary>
    public class Narrative
    {
        /// <summary>
        /// Наименование юр. лица
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// ИНН юр. лица
        /// </summary>
        public string Vat { get; set; }
    }

    /// <summary>
    /// Recipient of the payment and the recipient's bank.
    /// </summary>
    public class Payee
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Bank Bank { get; set; }
    }

    /// <summary>
    /// Flags controlling how the product is shown and paid.
    /// </summary>
    public class Parameters
    {
        public bool MetersOnly { get; set; }
    }

    /// <summary>
    /// Benefit applied to a meter; both parts are held as text.
    /// </summary>
    public class Privilege
    {
        public string Units { get; set; }
        public string Percent { get; set; }
    }
}
