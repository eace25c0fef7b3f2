namespace Garvifen.BusinessObjects.Ad
{
    /// <summary>
    /// Перечисление мест показа рекламы.
    /// Каждое место связано с определенным типом рекламных объявлений.
    /// Также можно определить для мест какой-либо провайдер по-умолчанию для типа, связанного с местом.
    /// Места без типа Default будут игнорироваться при инициализации (в случае если сервер первый раз запущен, и т.д.) 
    /// </summary>
    public enum AdPlace
    {
        /// <summary>
        /// Стандартное, котороое рулится в БД.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Заставка
        /// </summary>
        ScreenSaver = 1,

        /// <summary>
        /// Бегущая строка
        /// </summary>
        CreepingLine = 2,

        /// <summary>
        /// Страница ввода реквизитов
        /// </summary>
        InputRequisitesPage = 3,

        /// <summary>
        /// Окно проверки введеных значений
        /// </summary>
        ValidationWindow = 4,

        /// <summary>
        /// Страница с искаными данными (чек)
        /// </summary>
        SummaryPagePopup = 5,

        /// <summary>
        /// Аварийный экран
        /// </summary>
        EmergencyScreen = 6,

        /// <summary>
        /// Places without an xml comment. AreYouHereWindow pairs with AdType.AreYouHere.
        /// </summary>
        AreYouHereWindow = 7,

        /// <summary>
        /// SummaryPageTop, SummaryPageRight and SummaryPagePopup are three separate slots on one
        /// page.
        /// </summary>
        SummaryPageTop = 8,

        /// <summary>
        /// Shares the value 9 with AdType.MoneyReceivePopUp. Not every place number matches its
        /// type number, though: EmergencyScreen is 6 here but 7 in AdType.
        /// </summary>
        MoneyReceivePopUp = 9,

        SummaryPageRight = 10,

        /// <summary>
        /// Names are used as spelled, including "Numpud". Changing the text alters any serialized
        /// name.
        /// </summary>
        OneServiceAmountEnterNumpud = 11,

        IbanPage = 12,

        PhoneEnter = 13,

        CardLinkedSuccessfullyTop = 14,

        /// <summary>
        /// Highest value. New places must take new numbers so that stored values keep their
        /// meaning.
        /// </summary>
        CardLinkedSuccessfullyQr = 15,

        /// <summary>
        /// Ad shown while a validation is waited for; the basket waits until it has shown its full time.
        /// </summary>
        Preload = 16
    }
}
