namespace Garvifen.BusinessObjects.Ad
{
    /// <summary>
    /// Тип рекламных объявлений
    /// </summary>
    public enum AdType
    {
        /// <summary>
        /// Заставка
        /// </summary>
        ScreenSaver = 1,

        /// <summary>
        /// Бегущая строка
        /// </summary>
        CreepingLine = 2,

        /// <summary>
        /// Баннер маленький (окно ввода параметров)
        /// </summary>
        InputParameters = 3,

        /// <summary>
        /// Баннер маленький (чек)
        /// </summary>
        Receipt = 4,

        /// <summary>
        /// Баннер большой (окно ожидания проверки платежа)
        /// </summary>
        ValidationWaiting = 5,

        /// <summary>
        /// Баннер полноэкранный (для кнопки "Интересно, а что за баннеры у вас?")
        /// </summary>
        Banner = 6,

        /// <summary>
        /// Экран аварии/предупреждения (в случае 10 последовательных ошибок проверки платежа)
        /// </summary>
        EmergencyScreen = 7,

        /// <summary>
        /// AreYouHere is the type shown in AdPlace.AreYouHereWindow.
        /// </summary>
        AreYouHere = 8,

        /// <summary>
        /// Shares the value 9 with AdPlace.MoneyReceivePopUp.
        /// </summary>
        MoneyReceivePopUp = 9
    }
}
