namespace Interfaces.RequisitesValidation
{
    using Garvifen.BusinessObjects.Validation;

    /// <summary>
    /// Обработчик изменений в статусе валидации
    /// </summary>
    public interface IValidateCallback
    {
        /// <summary>
        /// Обработчик изменений в статусе валидации
        /// </summary>
        /// <param name="parameters">Текущие данные для валидации. Не может быть равна параметру валидации который запускается</param>
        void ValidationChanged(ValidationStatus status, ValidationParam parameters, string message = null);
    }
}
