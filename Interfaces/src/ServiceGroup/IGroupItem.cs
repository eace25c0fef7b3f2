namespace Interfaces.ServiceGroup
{
    using System;

    /// <summary>
    /// Группа услуг
    /// </summary>
    public interface IGroupItem
    {
        /// <summary>
        /// Получить идентификатор группы услуг
        /// </summary>
        int ID { get; }

        /// <summary>
        /// Получить ссылку на картинку группы услуг
        /// </summary>
        Uri ImagePath { get; }

        /// <summary>
        /// Получить ссылку на картинку выбранной группы услуг
        /// </summary>
        Uri ActiveImagePath { get; }

        /// <summary>
        /// Получить ссылку на картинку группы услуг на вкладке балкенсного каталога
        /// </summary>
        Uri RightImagePath { get; }

        /// <summary>
        /// The group is kept per language, so the same ID can occur once for each LanguageID.
        /// </summary>
        int LanguageID { get; }

        /// <summary>
        /// Sorting key, as returned by IGroupDictionary.GetSortOrder.
        /// </summary>
        int SortOrder { get; }
    }
}
