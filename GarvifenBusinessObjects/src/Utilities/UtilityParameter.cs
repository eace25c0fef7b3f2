using Garvifen.BusinessObjects.Enums;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Garvifen.BusinessObjects.Utilities
{
    [DataContract(Name = "UtilityParameter", Namespace = "")]
    public class UtilityParameter : INotifyPropertyChanged
    {
        /// <summary>
        /// Only Text and Number get preset masks; any other type keeps the defaults of the
        /// parameterless constructor.
        /// </summary>
        public UtilityParameter(UtilityParameterTypes type)
            : this()
        {
            if (type == UtilityParameterTypes.Text)
            {
                DisplayFormat = string.Empty;
                DisplayPattern = string.Empty;
                // FullMask matches exactly 128 characters, the limit that MaxChars sets.
                FullMask = @"^.{128}$";
                CompleteMask = @"^.{0,128}$";
                ProcessMask = @"^.{0,128}$";
                MaxChars = 128;
                AutoShift = true;
                KeyboardType = KeyboardType.Text;
            }

            if (type == UtilityParameterTypes.Number)
            {
                DisplayPattern = string.Empty;
                DisplayFormat = "N2";
                // Number masks: six characters before the dot and up to two decimals, for example
                // "123456.78", which is 9 characters; MaxChars allows 10.
                FullMask = @"^.{6}\.\d{2}$";
                CompleteMask = @"^.{1,6}(\.\d{0,2})?$";
                ProcessMask = @"^.{0,6}(\.\d{0,2})?$";
                MaxChars = 10;
                KeyboardType = KeyboardType.Number;
            }
        }

        /// <summary>
        /// New parameters start hidden, read-only and complete, meaning not required.
        /// </summary>
        public UtilityParameter()
        {
            IsVisible = false;
            IsReadOnly = true;
            IsComplete = true;
        }

        /// <summary>
        /// Имя параметра
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// Краткое описание параметра
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        /// <summary>
        /// Категория параметра
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Category { get; set; }

        private string _value;
        /// <summary>
        /// Значение параметра
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Value
        {
            get { return _value; }
            set
            {
                // The event fires only on a real change, so setting the same value twice notifies
                // once.
                if (_value != value)
                {
                    _value = value;
                    NotifyPropertyChanged("Value");
                }
            }
        }

        /// <summary>
        /// Формулы для расчета числовых значений
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Formula { get; set; }

        /// <summary>
        /// Визивидимость параметра
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public bool IsVisible { get; set; }

        /// <summary>
        /// Относеться ли параметр к только на чтение
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Относиться ли параметр к сумме к компенсации
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public bool IsSumToPay { get; set; }

        /// <summary>
        /// Тип клавиатурной раскладки для ввода данных
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public KeyboardType KeyboardType { get; set; }

        /// <summary>
        /// Маска ввода процесса набора
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string CompleteMask { get; set; }

        /// <summary>
        /// Формат вывода строки для дисплея в процессе набора
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string DisplayFormat { get; set; }

        /// <summary>
        /// Шаблон вывода для дисплея
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string DisplayPattern { get; set; }

        /// <summary>
        /// Маска разрешенного ввода
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string FullMask { get; set; }

        /// <summary>
        /// Максимальное количество вводимых символов
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public int MaxChars { get; set; }

        /// <summary>
        /// Маска ввода значений
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string ProcessMask { get; set; }

        /// <summary>
        /// Включает или отключает кнопку CapsLock
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public bool AutoShift { get; set; }

        /// <summary>
        /// Кнопка CapsLock нажата
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public bool CapsLocked { get; set; }

        /// <summary>
        /// Локализация для формата вывода. 
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string CultureName { get; set; }

        /// <summary>
        /// Признак, что параметр заполнен(true - параметр НЕ требует обязательного заполнения, false - параметр требует обязательного заполнения и не заполнен. Для изменения этой переменной можно использовать InitIsComplete)
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool IsComplete { get; set; }

        /// <summary>
        /// Признак использования сумм к оплате для данного параметра. Используется совместно с IsSumToPay.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool IsTotalSumToPay { get; set; }

        /// <summary>
        /// IsComplete comes from CompleteMask applied to Value, where null Value counts as "".
        /// </summary>
        public void InitIsComplete()
        {
            // An invalid regex in CompleteMask throws here.
            IsComplete = !string.IsNullOrEmpty(CompleteMask) && Regex.IsMatch(Value ?? string.Empty, CompleteMask);
        }

        /// <summary>
        /// Событие изменения значения
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Метод уведомления о изменении значения
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            // The handler is copied first so an unsubscribe racing with the call cannot cause a
            // null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
