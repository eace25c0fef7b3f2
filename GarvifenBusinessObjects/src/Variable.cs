using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Namespace is empty and the data members are private fields, so renaming a field changes the
    /// serialized element name and breaks existing data.
    /// </summary>
    [DataContract(Name = "Variable", Namespace = "")]
    public class Variable
    {
        [DataMember]
        private string name;
        
        [DataMember]
        private object value;
        
        [DataMember]
        private VariableType varType;

        /// <summary>
        /// Optional members are left out of the output when null and come back as null on read.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private int? _sortOrder;
        [DataMember(EmitDefaultValue = false)]
        private string _keyDislayValue;
        [DataMember(EmitDefaultValue = false)]
        private int? _uid;
        [DataMember(EmitDefaultValue = false)]
        private bool? _showOnlyOnFullDetails;

        /// <summary>
        /// Defaults to an empty name, a null value and the Temporary type.
        /// </summary>
        public Variable()
        {
            this.name = string.Empty;
            this.value = null;
            this.varType = VariableType.Temporary;
        }

        public Variable(string name)
        {
            this.name = name;
            this.value = null;
            this.varType = VariableType.Temporary;
        }

        /// <summary>
        /// A call with exactly three arguments binds here, not to the overload with optional
        /// parameters.
        /// </summary>
        public Variable(string name, object value, VariableType varType)
        {
            this.name = name;
            this.value = value;
            this.varType = varType;
        }

        public Variable(string name, object value, VariableType varType, int? sortOrder = null, string keyDislayValue = null, int? uid = null, bool? showOnlyOnFullDetails = null)
        {
            this.name = name;
            this.value = value;
            this.varType = varType;
            this._sortOrder = sortOrder;
            this._keyDislayValue = keyDislayValue;
            this._uid = uid;
            this._showOnlyOnFullDetails = showOnlyOnFullDetails;
        }

        /// <summary>
        /// Only name, value and type are copied; SortOrder, KeyDislayValue, Uid and
        /// ShowOnlyOnFullDetails stay null. Value is assigned by reference. Passing a null name
        /// keeps the source variable's name.
        /// </summary>
        public Variable(Variable var, string name = null)
            : this(name ?? var.Name, var.Value, var.VarType)
        {
           
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public VariableType VarType
        {
            get { return this.varType; }
            set { this.varType = value; }
        }

        public int? SortOrder
        {
            get
            {
                return this._sortOrder;
            }
            set
            {
                this._sortOrder = value;
            }
        }

        public string KeyDislayValue
        {
            get
            {
                return this._keyDislayValue;
            }
            set
            {
                this._keyDislayValue = value;
            }
        }

        public int? Uid
        {
            get
            {
                return this._uid;
            }
            set
            {
                this._uid = value;
            }
        }

        public bool? ShowOnlyOnFullDetails
        {
            get
            {
                return this._showOnlyOnFullDetails;
            }
            set {
                this._showOnlyOnFullDetails = value;
            }
        }

        /// <summary>
        /// True for any non-null Value, including an empty string.
        /// </summary>
        public bool HasValue
        {
            get { return this.Value != null; }
        }

        public override string ToString()
        {
            return string.Format("{0} : {1} ({2})", this.Name, this.Value, this.VarType);
        }
    }
}
