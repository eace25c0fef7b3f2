using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.NonCashPayments
{
    /// <summary>
    /// Представляет объект, содержащий результат проверки.
    /// </summary>
    [DataContract(Name = "OutValidateArgs", Namespace = "")]
    public class OutValidateArgs
    {
        /// <summary>
        /// The private fields are the DataMembers, so the property names do not affect the wire
        /// format.
        /// </summary>
        [DataMember]
        private bool validateResult;

        [DataMember(EmitDefaultValue = false)]
        private string validateMessage;

        [DataMember(EmitDefaultValue = false)]
        private List<Variable> vars;

        /// <summary>
        /// The cache expiry and cache key are serialized with the result. The getters and setters
        /// use a Cyrillic "С" at the start of their names.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private DateTime? cacheExpirationDate;

        [DataMember(EmitDefaultValue = false)]
        private string cacheKeyVars;

        [DataMember(EmitDefaultValue = false)]
        private FinMonValidateArgs finMonValidateArgs;

        /// <summary>
        /// The hidden details list is omitted when null and is not created by the constructor.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private List<string> _hiddenDetails;

        [DataMember(EmitDefaultValue = false)]
        private bool? _allowVerification;

        /// <summary>
        /// Инициализирует объект.
        /// </summary>
        public OutValidateArgs()
        {
            // A new result fails until it is marked valid, and it starts with an empty variable
            // list.
            validateResult = false;
            vars = new List<Variable>();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (vars == null)
            {
                vars = new List<Variable>();
            }
        }

        /// <summary>
        /// Резульат контроля.
        /// </summary>
        public bool ValidateResult
        {
            set { validateResult = value; }
            get { return validateResult; }
        }

        /// <summary>
        /// Рассчитанные переменные отвернувшие за шлюз для создания чека.
        /// </summary>
        public List<Variable> Vars
        {
            set
            {
                vars = value;
            }
            get
            {
                return vars;
            }
        }

        public string ValidateMessage
        {
            set
            {
                validateMessage = value;
            }
            get
            {
                return validateMessage;
            }
        }

        /// <summary>
        /// The property name begins with a Cyrillic letter. Code that looks it up by a Latin name
        /// will not find it.
        /// </summary>
        public DateTime? СacheExpirationDate
        {
            set
            {
                cacheExpirationDate = value;
            }
            get
            {
                return cacheExpirationDate;
            }
        }

        public string СacheKeyVars
        {
            set
            {
                cacheKeyVars = value;
            }
            get
            {
                return cacheKeyVars;
            }
        }

        public FinMonValidateArgs FinMonValidateArgs
        {
            set { finMonValidateArgs = value; }
            get { return finMonValidateArgs; }
        }

        /// <summary>
        /// Returns true if Vars contain specified variable
        /// </summary>
        /// <param name="varName"></param>
        /// <returns></returns>
        public bool ContainsVariable(string varName)
        {
            // Returns false when vars is null. Matching is ordinal and case-sensitive, as with ==.
            return vars != null && vars.Any(variable => variable.Name == varName);
        }

        /// <summary>
        /// Removes only the first variable with this name. Returns true when one was removed.
        /// </summary>
        public bool RemoveVariableIfContains(string varName)
        {
            var variable = vars?.FirstOrDefault(o => o.Name == varName);
            if (variable != null)
            {
                vars.Remove(variable);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets value of variable with name <paramref name="name"/> (Get function) or 
        /// updates existing variable with name <paramref name="name"/> (Set function) (update value for first occurrence of variable with name "name").
        /// </summary>
        /// <param name="name">Name of variable</param>
        /// <returns>Value of variable</returns>
        public object this[string name]
        {
            get
            {
                // The getter returns null both for a missing variable and for one whose value is
                // null.
                var v = Vars.FirstOrDefault(o => o.Name == name);
                return v == null ? null : v.Value;
            }
            set
            {
                // Updates only the first match. A new variable is added with its default type.
                var v = Vars.FirstOrDefault(o => o.Name == name);
                if (v != null)
                {
                    v.Value = value;
                }
                else
                {
                    Vars.Add(new Variable { Name = name, Value = value });
                }
            }
        }

        /// <summary>
        /// The type is used only when the variable is added. An existing variable keeps its own
        /// type.
        /// </summary>
        public object this[string name, VariableType varType]
        {
            get
            {
                var v = Vars.FirstOrDefault(o => o.Name == name);
                return v == null ? null : v.Value;
            }
            set
            {
                var v = Vars.FirstOrDefault(o => o.Name == name);
                if (v != null)
                {
                    v.Value = value;
                }
                else
                {
                    Vars.Add(new Variable { Name = name, Value = value, VarType = varType });
                }
            }
        }

        /// <summary>
        /// Builds "name=escaped;" pairs for the variables, for example a=x y gives "a=x%20y;".
        /// </summary>
        public string VarsStr
        {
            get
            {
                var str = string.Empty;

                foreach(var va in Vars)
                {
                    // Reading this property sets null values to empty strings in Vars itself.
                    if (va.Value == null)
                        va.Value = string.Empty;

                    // Line breaks are removed before length is counted.
                    var varValue = va.Value.ToString().Replace("\r", string.Empty).Replace("\n", string.Empty);

                    // Values longer than 1000 characters are cut to 1000 and followed by "...".
                    if (varValue.Length > 1000)
                    {
                        varValue = varValue.Substring(0, 1000) + "...";
                    }

                    // Variables whose names contain "dest_" or "check_advertisement" are left out.
                    // They still get the null and length handling above.
                    if (!va.Name.Contains("dest_") && !va.Name.Contains("check_advertisement"))
                        str += $"{va.Name}={Uri.EscapeDataString(varValue)};";
                }
                return str;
            }
        }

        /// <summary>
        /// Updates value of variable with name <paramref name="name"/> and VariableType <paramref name="varType"/>.
        /// If there is no variable , it will be added to collection with Name, Value, VariableType properties.
        /// </summary>
        /// <param name="name">Name of variable</param>
        /// <param name="varType">VariableType of variable</param>
        public void AddOrUpdateVariable(string name, VariableType varType, Variable variable)
        {
            // Matches on both name and type. A variable with the same name but another type is
            // left alone, and a second one is added.
            var v = Vars.FirstOrDefault(o => o.Name == name && o.VarType == varType);
            if (v != null)
            {
                // Name and VarType of the existing variable are kept, and the other four fields
                // are copied.
                v.Value = variable.Value;
                v.KeyDislayValue = variable.KeyDislayValue;
                v.SortOrder = variable.SortOrder;
                v.Uid = variable.Uid;
            }
            else
            {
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

        /// <summary>
        /// Перекрыть сервис (для серверных услуг)
        /// </summary>
        [IgnoreDataMember]
        public int? ServiceOverrideId { get; set; }

        /// <summary>
        /// Код ошибки для XML-шлюза
        /// </summary>
        [IgnoreDataMember]
        public int? XmlErrorCode { get; set; }

        /// <summary>
        /// Детали проверки, скрытые от пользователя(хранит в себе ID шлюза, до которого были связаны)
        /// </summary>
        public List<string> HiddenDetails
        {
            // Serialized through the private field. Null is omitted.
            get { return _hiddenDetails; }
            set { _hiddenDetails = value; }
        }

        /// <summary>
        /// Флаг для включения invoice в матчинг через верификацию агента
        /// </summary>
        public bool? AllowVerification
        {
            get { return _allowVerification; }
            set { _allowVerification = value; }
        }
    }
}
