using Garvifen.BusinessObjects.Kiosk;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Encashmentors
{
    [DataContract(Name = "EncashmentorData", Namespace = "")]
    public class EncashmentorData : IComparable
    {
        [DataMember]
        public int? EncashmentorId { get; set; }

        [DataMember]
        public EncashmentorType EncashmentorType { get;set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string DescText { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Phones { get; set; }

        [DataMember]
        public string AddressText { get; set; }

        [DataMember]
        public Place Place { get; set; }

        [DataMember]
        public bool Active { get; set; }

        [DataMember]
        public List<EncashmentCondition> EncashmentConditions { get; set; }

        /// <summary>
        /// Свойство используется как запасное, если EncashmentorData был получен хранимкой kisk.GET_ENCASHMENTOR_BY_KIOSK_ID
        /// DEF-15677
        /// </summary>
        [DataMember]
        public string KioskGroupsStr { get; set; }

        /// <summary>
        /// Группы киосков, на которые распространяется действие Инкассатора.
        /// </summary>
        [DataMember]
        public List<KioskGroup> KioskGroups { get; set; }

        /// <summary>
        /// The conditions list always starts empty rather than null. KioskGroups has no such
        /// default.
        /// </summary>
        public EncashmentorData()
        {
            this.EncashmentConditions = new List<EncashmentCondition>();
        }

        public EncashmentorData(int? encashmentorId, int encashmentorTypeId, string name) :
            this()
        {
            EncashmentorId = encashmentorId;
            // Only the type id is filled. Name and DescText of the type stay null until it is
            // loaded elsewhere.
            EncashmentorType = new EncashmentorType
            {
                EncashmentorTypeId = encashmentorTypeId
            };
            Name = name;

        }

        public EncashmentorData(int? encashmentorId, int encashmentorTypeId, string name, string descText,
            string email, string phones, string addressText, decimal? placeId, bool active, string kioskGroupsStr, List<KioskGroup> kioskGroups) :
                this()
        {
            EncashmentorId = encashmentorId;
            EncashmentorType = new EncashmentorType
            {
                EncashmentorTypeId = encashmentorTypeId
            };
            Name = name;
            DescText = descText;
            Email = email;
            Phones = phones;
            AddressText = addressText;

            // Place stays null when no place id is given, rather than holding a Place with PlaceID
            // 0.
            if(placeId != null)
            {
                Place = new Place
                {
                    PlaceID = (decimal)placeId
                };
            }

            Active = active;

            KioskGroupsStr = kioskGroupsStr;
            KioskGroups = kioskGroups;
        }

        public override string ToString()
        {
            return Name;
        }

        #region Overrides of Object
        /// <summary>
        /// Equality is by EncashmentorId alone, so two unsaved instances with null ids are equal to
        /// each other. GetHashCode uses the same id.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (!(obj is EncashmentorData p))
            {
                return false;
            }

            return EncashmentorId == p.EncashmentorId;
        }

        public override int GetHashCode()
        {
            return EncashmentorId.GetHashCode();
        }

        #endregion

        #region Implementation of IComparable

        /// <summary>
        /// Sorting is by Name using ordinal, case-sensitive order, while equality uses the id, so
        /// items with the same name compare as 0 but are not equal. A null argument throws
        /// ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is EncashmentorData)
            {
                var type = obj as EncashmentorData;
                return String.Compare(Name, type.Name, StringComparison.Ordinal);
            }

            throw new ArgumentException("Object is not a EncashmentorData");
        }
        #endregion
    }
}
