using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.NonCashPayments
{
    /// <summary>
    /// Объект, передаваемый в метод обработки результата инициации НБП
    /// </summary>
    [DataContract(Name = "OutStartNcpArgs", Namespace = "")]
    public class OutStartNcpArgs
    {
        /// <summary>
        /// Идентификатор НБП
        /// </summary>
        [DataMember]
        public Int32 NcpId { get; set; }
        /// <summary>
        /// Результат обработки инициации НБП:
        /// false - неуспех, true - успех
        /// </summary>
        [DataMember]
        public Boolean Result { get; set; }
        /// <summary>
        /// Расширенные данные для обработки результата на клиенте (напр result.uri или result.some_vars)
        /// </summary>
        [DataMember]
        public String DataResult { set; get; }
        /// <summary>
        /// Сообщение для клиента (при неуспехе)
        /// </summary>
        [DataMember]
        public String ClientDisplayMessage { set; get; }
        /// <summary>
        /// Код ошибки
        /// </summary>
        [DataMember]
        public String ErrorCode { get; set; }
        /// <summary>
        /// Метод оплаты
        /// </summary>
        [DataMember]
        public Int32 PaymentMethod { get; set; }
        /// <summary>
        /// Параметры
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Dictionary<String, Object> Params { get; set; }
        /// <summary>
        /// Доп переменные НБП
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public List<Variable> Vars { get; set; }
        /// <summary>
        /// Скрытые реквизиты для отображении в службе поддержки (маскируются)
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public List<String> HiddenDetails { get; set; }

        /// <summary>
        /// Vars is created here, and after deserializing a message without it, so the indexers and
        /// AddOrUpdateVariable can add to it at once. A caller that sets Vars to null leaves those
        /// members throwing while ContainsVariable and RemoveVariableIfContains still return false.
        /// </summary>
        public OutStartNcpArgs()
        {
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
            // A null Vars counts as "not contained" rather than an error. Names are compared with
            // ordinal, case-sensitive equality.
            return Vars != null && Vars.Any(variable => variable.Name == varName);
        }

        /// <summary>
        /// Удаляет переменную из списка переменных, если она есть в списке
        /// </summary>
        /// <param name="varName">Наименование переменной</param>
        /// <returns>Возвращает True, если переменная была найдена и удалена</returns>
        public bool RemoveVariableIfContains(string varName)
        {
            // Only the first variable with this name is removed, whatever its VarType. Later
            // duplicates stay in the list.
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
                // The lookup is by name only, so with duplicate names the first entry wins.
                var foundItem = Vars.FirstOrDefault(o => o.Name == name);
                return foundItem == null ? null : foundItem.Value;
            }
            set
            {
                // An existing variable keeps its VarType. Only Value is replaced, and a new entry
                // gets the default VarType.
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
                // The varType argument is ignored on read. This returns the same value as the
                // single-key indexer.
                var foundItem = Vars.FirstOrDefault(o => o.Name == name);
                return foundItem == null ? null : foundItem.Value;
            }
            set
            {
                // The match is by name alone, so an existing entry of another VarType has its
                // Value overwritten and its type kept. varType takes effect only when a new entry
                // is added.
                var foundItem = Vars.FirstOrDefault(o => o.Name == name);
                if (foundItem != null)
                {
                    foundItem.Value = value;
                }
                else
                {
                    Vars.Add(new Variable {Name = name, Value = value, VarType = varType});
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
            // Unlike the indexers, this matches on name and VarType together, so the same name may
            // exist once per type. Name and VarType of a found entry are never changed.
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
                // A copy is stored, not the passed variable, so later changes to the argument do
                // not reach Vars. The argument's own Name and VarType are ignored.
                Vars.Add(new Variable
                {
                    Name = name,
                    Value = variable.Value,
                    VarType = varType,
                    SortOrder = variable.SortOrder,
                    Uid = variable.Uid,
                    KeyDislayValue = variable.KeyDislayValue
                });
            }
        }

        #region Overrides of Object

        public override string ToString()
        {
            // DataResult, Vars and HiddenDetails are left out of the log line.
            return $"NCPId: {NcpId}, Результат:{Result}, сообщение:{ClientDisplayMessage}, код ошибки:{ErrorCode}";
        }

        #endregion
    }
}
