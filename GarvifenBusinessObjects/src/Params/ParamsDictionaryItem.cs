using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Params
{
    /// <summary>
    /// Equality and ordering use only SystemParamDictId; the name, group and query fields play no
    /// part in either.
    /// </summary>
    [DataContract(Name = "ParamsDictionaryItem", Namespace = "")]
    public class ParamsDictionaryItem : IComparable
    {
        [DataMember]
        public decimal SystemParamDictId { get; set; }

        [DataMember]
        public string SystemParamDictName { get; set; }

        [DataMember]
        public string SystemParamDictDesc { get; set; }

        [DataMember]
        public int ShowType { get; set; }

        [DataMember]
        public string SqlQuery { get; set; }

        [DataMember]
        public decimal SystemParamGroupId { get; set; }

        /// <summary>
        /// Null when the group has no parent group.
        /// </summary>
        [DataMember]
        public decimal? ParentSystemParamGroupId { get; set; }

        [DataMember]
        public string SystemParamGroupName { get; set; }

        public ParamsDictionaryItem() { }

        public ParamsDictionaryItem(
          decimal SystemParamDictId
        , string SystemParamDictName
        , string SystemParamDictDesc
        , int ShowType
        , string SqlQuery
        , decimal SystemParamGroupId
        , decimal? ParentSystemParamGroupId
        , string SystemParamGroupName
        )
        {
            this.SystemParamDictId = SystemParamDictId;
            this.SystemParamDictName = SystemParamDictName;
            this.SystemParamDictDesc = SystemParamDictDesc;
            this.ShowType = ShowType;
            this.SqlQuery = SqlQuery;
            this.SystemParamGroupId = SystemParamGroupId;
            this.ParentSystemParamGroupId = ParentSystemParamGroupId;
            this.SystemParamGroupName = SystemParamGroupName;
        }


        #region IComparable
        /// <summary>
        /// Orders by SystemParamDictId. Any other type, null included, throws ArgumentException
        /// rather than sorting first.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is ParamsDictionaryItem)
            {
                ParamsDictionaryItem p_obj = obj as ParamsDictionaryItem;
                return this.SystemParamDictId.CompareTo(p_obj.SystemParamDictId);
            }
            throw new ArgumentException("Object is not a ParamsItem");
        }

        public override string ToString()
        {
            return SystemParamDictName;
        }

        /// <summary>
        /// Two items with the same SystemParamDictId are equal even if every other field differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ParamsDictionaryItem c = obj as ParamsDictionaryItem;
            if (c == null)
                return false;
            return this.SystemParamDictId == c.SystemParamDictId;
        }

        /// <summary>
        /// The hash comes from SystemParamDictId, as Equals does, so two equal items
        /// hash alike and are found as the same key in a Dictionary or HashSet.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SystemParamDictId.GetHashCode();
        }

        #endregion
        
    }
}
