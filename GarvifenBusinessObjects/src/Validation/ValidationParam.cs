namespace Garvifen.BusinessObjects.Validation
{
    /// <summary>
    /// Options for one validation request; a parameterless instance shows the validation screen by
    /// default.
    /// </summary>
    public class ValidationParam
    {
        /// <summary>
        /// Тип запроса на валидацию по-умолчанию,то есть если в параметрах запроса не указано иного - используется "ValidateAccount"
        /// </summary>
        public const string DefaultRequestType = "ValidateAccount";

        /// <summary>
        /// Конструктор, используется для инициализации значений по-умолчанию 
        /// </summary>
        public ValidationParam()
        {
            ShowValidationScreen = true;
        }

        /// <summary>
        /// Конструктор, используется для инициализации значений по-умолчанию 
        /// </summary>
        public ValidationParam(string type)
        {
            ShowValidationScreen = true;
            RequestType = type;
        }

        /// <summary>
        /// Тип запрса на валидацию
        /// </summary>
        public string RequestType { get; set; }

        /// <summary>
        /// Текущий язык
        /// </summary>
        public string CurrentLanguage { get; set; }

        /// <summary>
        /// В случае установки параметра в true не переходит на следующий сценарий оплаты/ отображения услуги
        /// </summary>
        public bool ShowValidationScreen { get; set; }

        /// <summary>
        /// В случае переданного параметра в true экраны ввода параметров не закрываются
        /// </summary>
        public bool DoNotCloseValidationScreen { get; set; }

        /// <summary>
        /// Параметр, который определяет что валидация идёт вне обычного режима работы, то есть отключен из-за недостатка купюр в диспенсере или из-за выхода за пределы рабочего времени и т.д.
        /// При значении true функция валидации будет работать, несмотря на проблемы
        /// </summary>
        public bool OverrideServiceState { get; set; }

        public override string ToString()
        {
            return string.Format("Request={0}", RequestType);
        }
    }
}
