using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Garvifen.BusinessObjects.Service
{
    /// <summary>
    /// One parameter of a service page, holding a text, number or multimedia value. Fields marked
    /// ObjectLogger are picked up by that attribute's consumer, and page_param_id is marked as the
    /// search key.
    /// </summary>
    [Serializable]
    [DataContract(Name = "ServiceParams", Namespace = "")]
    public class ServiceParams
    {
        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private string param_subitem;

        /// <summary>
        /// With EmitDefaultValue = false, an id or type of 0 is left out of the output and comes
        /// back as 0 on reading.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger(SearchKey = true)]
        private int page_param_id;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private int? parent_page_param_id;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private int page_param_type;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private string page_param_name;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private string varchar_value;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private decimal? number_value;
      
        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private Garvifen.BusinessObjects.Media.Multimedia multimedia;

        public string ParamSubitem
        {
            get
            {
                return param_subitem;
            }
            set
            {
                param_subitem = value;
            }
        }

        public int PageParamId
        {
            get
            {
                return page_param_id;
            }
            set
            {
                page_param_id = value;
            }
        }

        public int? ParentPageParamId
        {
            get
            {
                return parent_page_param_id;
            }
            set
            {
                parent_page_param_id = value;
            }
        }

        public int PageParamType
        {
            get
            {
                return page_param_type;
            }
            set
            {
                page_param_type = value;
            }
        }

        public string PageParamName
        {
            get
            {
                return page_param_name;
            }
            set
            {
                page_param_name = value;
            }
        }

        public string VarcharValue
        {
            get
            {
                return varchar_value;
            }
            set
            {
                varchar_value = value;
            }
        }

        public decimal? NumberValue
        {
            get
            {
                return number_value;
            }
            set
            {
                number_value = value;
            }
        }

      
        public Garvifen.BusinessObjects.Media.Multimedia Multimedia
        {
            get
            {
                return multimedia;
            }
            set
            {
                multimedia = value;
            }
        }

        public override string ToString()
        {
            return string.Format("ID:{0} | {1}", PageParamId, PageParamName);
        }
    }
}
