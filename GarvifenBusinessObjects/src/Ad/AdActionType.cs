namespace Garvifen.BusinessObjects.Ad
{
    /// <summary>
    /// Тип действия по нажатию на рекламу
    /// </summary>
    public enum AdActionType
    {
        /// <summary>
        /// Показывание
        /// </summary>
        Show = 1,

        /// <summary>
        /// Переход к сервису, параметр ActionArg - код сервиса
        /// </summary>
        GoToService = 2,

        /// <summary>
        /// Переход к группе кнопок, параметр ActionArg - код группы кнопок
        /// </summary>
        GoToGroupButton = 3
    }
}
