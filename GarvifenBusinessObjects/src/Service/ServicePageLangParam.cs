using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Service
{
    /// <summary>
    /// Text of one language for a service page entry. Members with default values, including an id
    /// of 0, are left out of serialized output.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{LangDictID} - {Value}")]
    [DataContract(Name = "ServicePageLangParam", Namespace = "")]
    public class ServicePageLangParam
    {
        [DataMember(EmitDefaultValue = false)]
        private int lang_id;

        [DataMember(EmitDefaultValue = false)]
        private int lang_dict_id;

        [DataMember(EmitDefaultValue = false)]
        private int? lang_serv_id;

        [DataMember(EmitDefaultValue = false)]
        private string sub_item;

        [DataMember(EmitDefaultValue = false)]
        private string value;

        public ServicePageLangParam()
        {

        }

        public ServicePageLangParam(int lang_id, int lang_dict_id, int? lang_serv_id, string sub_item, string value)
        {
            this.lang_id = lang_id;
            this.lang_dict_id = lang_dict_id;
            this.lang_serv_id = lang_serv_id;
            this.sub_item = sub_item;
            this.value = value;
        }

        public int LangID
        {
            get
            {
                return lang_id;
            }
            set
            {
                lang_id = value;
            }
        }

        public int LangDictID
        {
            get
            {
                return lang_dict_id;
            }
            set
            {
                lang_dict_id = value;
            }
        }

        public int? LangServID
        {
            get
            {
                return lang_serv_id;
            }
            set
            {
                lang_serv_id = value;
            }
        }

        public string SubItem
        {
            get
            {
                return sub_item;
            }
            set
            {
                sub_item = value;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
