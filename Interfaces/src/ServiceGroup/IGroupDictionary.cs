namespace Interfaces.ServiceGroup
{
    using System;

    /// <summary>
    /// Определяет методы, реализуемые справочником групп услуг
    /// </summary>
    public interface IGroupDictionary : IInitializable
    {
        /// <summary>
        /// Возвращает ссылку на изображение группы услуг
        /// </summary>
        /// <param name="groupId">код группы</param>
        /// <returns>ссылка на изображение</returns>
        Uri GetImage(int groupId);

        /// <summary>
        /// Возвращает ссылку на изображение выбранной группы услуг
        /// </summary>
        /// <param name="groupId">код группы</param>
        /// <returns>ссылка на выбранное изображение</returns>
        Uri GetActiveImage(int groupId);

        /// <summary>
        /// Возвращает ссылку на изображение группы услуг на вкладке балкенсного каталога
        /// </summary>
        /// <param name="groupId">код группы</param>
        /// <returns>ссылка на изображение на вкладке</returns>
        Uri GetRightImage(int groupId);

        /// <summary>
        /// Определяет порядок сортировки групп
        /// </summary>
        /// <param name="groupId">код группы</param>
        /// <returns>порядок сортировки</returns>
        int GetSortOrder(int groupId);

        /// <summary>
        /// A unique id for the group, apart from groupId.
        /// </summary>
        int GetUid(int groupId);

        /// <summary>
        /// Loads the groups again; values returned before a reload may be out of date.
        /// </summary>
        void Reload();
    }
}
