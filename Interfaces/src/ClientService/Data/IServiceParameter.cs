#region using

using System.Collections.Generic;

#endregion

namespace Interfaces.ClientService.Data
{
    /// <summary>
    /// Параметры сервиса
    /// </summary>
    public interface IServiceParameter
    {
        /// <summary>
        /// Идентификатор параметра. Необходим для знания какому параметру соответствует тот или иной сервис-параметр
        /// </summary>
        int ParameterId { get; }

        /// <summary>
        /// Тип параметра
        /// </summary>
        int Type { get; }

        /// <summary>
        /// Имя параметра
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Значение параметра - строка. В случае изображения отображает путь к файлу с картинкой, который в свою очередь является md5-хэшом
        /// </summary>
        string StringValue { get; }

        /// <summary>
        /// Указывает, что данный параметр является картинкой.
        /// </summary>
        bool IsImage { get; }

        /// <summary>
        /// Возвращает "Сумму ввода" (для денежных параметров)
        /// </summary>
        decimal? NumberValue { get; }

        /// <summary>
        /// Параметр является сложным
        /// </summary>
        bool IsComplex { get; }
        /// <summary>
        /// Child parameters; used when IsComplex is true.
        /// </summary>
        List<IServiceParameter> InnerParameters { get; }
    }
}
