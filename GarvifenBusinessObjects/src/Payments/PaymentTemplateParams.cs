using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Garvifen.BusinessObjects.Templates;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// Private fields carry both JSON and data contract attributes, so the short JSON names and the
    /// field names are the wire format; renaming a field changes the XML.
    /// </summary>
    [DataContract(Name = "PaymentTemplateParams", Namespace = "")]
    [JsonObject(MemberSerialization.OptIn)]
    public class PaymentTemplateParams : IComparable {
        [JsonProperty("i")]
        [DataMember]
        private int? paramId;

        [JsonProperty("n")]
        [DataMember(EmitDefaultValue = false)]
        private string paramName;

        /// <summary>
        /// With EmitDefaultValue false, zero, false and null are omitted, so readers must treat a
        /// missing member as its default.
        /// </summary>
        [JsonProperty("mc")]
        [DataMember(EmitDefaultValue = false)]
        private int maxChars;

        [JsonProperty("dp")]
        [DataMember(EmitDefaultValue = false)]
        private string displayPattern;

        [JsonProperty("pm")]
        [DataMember(EmitDefaultValue = false)]
        private string processMask;

        [JsonProperty("cm")]
        [DataMember(EmitDefaultValue = false)]
        private string completeMask;

        [JsonProperty("fm")]
        [DataMember(EmitDefaultValue = false)]
        private string fullMask;

        [JsonProperty("sd")]
        [DataMember(EmitDefaultValue = false)]
        private decimal servLangDictId;

        [JsonProperty("qd")]
        [DataMember(EmitDefaultValue = false)]
        private decimal questLangDictId;

        [JsonProperty("so")]
        [DataMember(EmitDefaultValue = false)]
        private int sortOrder;

        [JsonProperty("kt")]
        [DataMember(EmitDefaultValue = false)]
        private string keyboardType;

        [JsonProperty("as")]
        [DataMember(EmitDefaultValue = false)]
        private bool autoShift;

        [JsonProperty("cl")]
        [DataMember(EmitDefaultValue = false)]
        private bool capsLocked;

        [JsonProperty("cn")]
        [DataMember(EmitDefaultValue = false)]
        private string cultureName;
        
        [DataMember]
        public string Desc { get; set; }

        [DataMember]
        public PaymentTemplate Template { get; set; }

        [DataMember]
        public KeyValuePair<int, string> Keyboard { get; set; }

        [DataMember]
        public int? KeyboardLang { get; set; }

        public override string ToString()
        {
            return paramName;
        }

        /// <summary>
        /// Sorts by SortOrder only; equal orders compare as 0 even when ParamId differs. Throws for
        /// other types.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is PaymentTemplateParams)
            {
                var temp = obj as PaymentTemplateParams;
                return sortOrder.CompareTo(temp.SortOrder); 
            }
            throw new ArgumentException("Object is not a Currency");
        }

        /// <summary>
        /// A null ParamId hashes as 0, and two params with null ids are equal.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ParamId ?? 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var temp = obj as PaymentTemplateParams;
            return temp != null && ParamId.Equals(temp.ParamId);
        }

        public int? ParamId
        {
            get { return paramId; }
            set { paramId = value; }
        }

        public string ParamName
        {
            get { return paramName; }
            set { paramName = value; }
        }

        public int MaxChars
        {
            get { return maxChars; }
            set { maxChars = value; }
        }

        public string DisplayPattern
        {
            get { return displayPattern; }
            set { displayPattern = value; }
        }

        public string ProcessMask {
            get { return processMask; }
            set { processMask = value; }
        }

        public string CompleteMask {
            get { return completeMask; }
            set { completeMask = value; }
        }

        public string FullMask {
            get { return fullMask; }
            set { fullMask = value; }
        }

        public decimal ServLangDictId
        {
            get { return servLangDictId; }
            set { servLangDictId = value; }
        }

        public int SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; }
        }

        public string KeyboardType
        {
            get { return keyboardType; }
            set { keyboardType = value; }
        }

        public decimal QuestLangDictId
        {
            get { return questLangDictId; }
            set { questLangDictId = value; }
        }

        public bool AutoShift
        {
            get { return autoShift; }
            set { autoShift = value; }
        }

        public bool  CapsLocked
        {
            get { return capsLocked; }
            set { capsLocked = value; }
        }

        public string CultureName
        {
            get { return cultureName; }
            set { cultureName = value; }
        }

        /// <summary>
        /// A shallow copy: Template and any other references are shared with the source.
        /// </summary>
        public PaymentTemplateParams Copy() {
            return this.MemberwiseClone() as PaymentTemplateParams;
        }
    }
}
