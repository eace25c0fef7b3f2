using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.NonCashPayments
{
    /// <summary>
    /// Объект, передаваемый в метод обработки результата валидации НБП
    /// </summary>
    [DataContract(Name = "OutValidateNcpArgs", Namespace = "")]
    public class OutValidateNcpArgs
    {
        /// <summary>
        /// Идентификатор НБП
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Int32 NcpId { get; set; }
        /// <summary>
        /// Результат обработки валидации НБП:
        /// false - неуспех, true - успех
        /// </summary>
        [DataMember]
        public Boolean Result { get; set; }
        /// <summary>
        /// Расширенные данные для обработки результата на клиенте (напр result.uri или result.some_vars)
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public String DataResult { set; get; }
        /// <summary>
        /// Сообщение для клиента (при неуспехе)
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public String ClientDisplayMessage { set; get; }
        /// <summary>
        /// Показывать или нет ошибку через модальное окно. Только для платежа "КПВВ".
        /// True - показывается расширенная ошибка через модальное окно
        /// Для корректного возврата со страницы ошибки используется поле SourceUrl (например /verificationuto)
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool IsErrorMessage { set; get; }

        /// <summary>
        /// Код ошибки
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public String ErrorCode { get; set; }

        /// <summary>
        /// Метод оплаты
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Int32 PaymentMethod { get; set; }

        /// <summary>
        /// Доп переменные НБП
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public List<Variable> Vars { get; set; }

        /// <summary>
        /// Валидационное сообщение.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public String ValidateMessage { get; set; }

        /// <summary>
        /// Result is already false by default. Vars is created so the indexers and
        /// AddOrUpdateVariable can add to it at once.
        /// </summary>
        public OutValidateNcpArgs()
        {
            Result = false;
            Vars = new List<Variable>();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (Vars == null)
            {
                Vars = new List<Variable>();
            }
        }

        /// <summary>
        /// Содержит ли список доп переменных переменную
        /// </summary>
        /// <param name="varName">Наименование переменной</param>
        /// <returns>True - содержит, False - не содержит</returns>
        public bool ContainsVariable(string varName)
        {
            return Vars != null && Vars.Any(variable => variable.Name == varName);
        }

        /// <summary>
        /// Удаляет переменную из списка переменных, если она есть в списке
        /// </summary>
        /// <param name="varName">Наименование переменной</param>
        /// <returns>Возвращает True, если переменная была найдена и удалена</returns>
        public bool RemoveVariableIfContains(string varName)
        {
            // Only the first entry with this name is removed, regardless of VarType.
            var variable = Vars?.FirstOrDefault(variable => variable.Name == varName);
            if (variable != null)
            {
                Vars.Remove(variable);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Доп переменные НБП для разделителя типа ;;
        /// </summary>
        public object this[String name]
        {
            get
            {
                // The lookup is by name only, and the first match wins with duplicate names.
                var foundItem = Vars.FirstOrDefault(o => o.Name == name);
                return foundItem == null ? null : foundItem.Value;
            }
            set
            {
                // An existing entry keeps its VarType. A new entry gets the default VarType.
                var foundItem = Vars.FirstOrDefault(o => o.Name == name);
                if (foundItem != null)
                {
                    foundItem.Value = value;
                }
                else
                {
                    Vars.Add(new Variable {Name = name, Value = value});
                }
            }
        }

        /// <summary>
        /// Доп переменные НБП для разделителя типа $$$
        /// </summary>
        public object this[String name, VariableType varType]
        {
            get
            {
                // varType is ignored on read, so this behaves the same as the single-key indexer.
                var foundItem = Vars.FirstOrDefault(o => o.Name == name);
                return foundItem == null ? null : foundItem.Value;
            }
            set
            {
                // The match is by name only, so an entry of another VarType is overwritten.
                // varType applies only to newly added entries.
                var foundItem = Vars.FirstOrDefault(o => o.Name == name);
                if (foundItem != null)
                {
                    foundItem.Value = value;
                }
                else
                {
                    Vars.Add(new Variable { Name = name, Value = value, VarType = varType });
                }
            }
        }

        /// <summary>
        /// Добавляет или обновляет переменную.
        /// Если переменная с такими же name и VarType уже есть в списке Vars, заменяет ей значения полей Value, KeyDislayValue, SortOrder, Uid
        /// </summary>
        /// <param name="name"> имя переменной </param>
        /// <param name="varType"> тип переменной </param>
        /// <param name="variable"> переменная с измененными значениями полей </param>
        public void AddOrUpdateVariable(String name, VariableType varType, Variable variable)
        {
            // This matches on name and VarType together, unlike the indexers, so one name may
            // exist once per type.
            var foundItem = Vars.FirstOrDefault(o => o.Name == name && o.VarType == varType);
            if (foundItem != null)
            {
                foundItem.Value = variable.Value;
                foundItem.KeyDislayValue = variable.KeyDislayValue;
                foundItem.SortOrder = variable.SortOrder;
                foundItem.Uid = variable.Uid;
            }
            else
            {
                // A new Variable is stored rather than the argument itself. The argument's Name
                // and VarType are not used.
                Vars.Add(new Variable
                {
                    Name = name,
                    Value = variable.Value,
                    VarType = varType, SortOrder = variable.SortOrder,
                    Uid = variable.Uid,
                    KeyDislayValue = variable.KeyDislayValue
                });
            }
        }

        #region Overrides of Object

        public override string ToString()
        {
            // Only the id, result, client message and error code are logged. Vars and DataResult
            // are left out.
            return $"NCPId: {NcpId}, Результат:{Result}, повідомлення:{ClientDisplayMessage}, код помилки:{ErrorCode}";
        }

        #endregion
    }
}
