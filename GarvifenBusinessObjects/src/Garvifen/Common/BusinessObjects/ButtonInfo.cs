/*
 * Describes a button for serialization: its id, group, name, flags, type, five Multimedia images,
 * optional parent button, a Guid hash, search keys, language data and linked service ids. Every
 * property is a DataMember, so all of them are written by DataContractSerializer.
 */
using Garvifen.BusinessObjects.Media;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.Common.BusinessObjects
{
    [Serializable]
    [DataContract]
    public class ButtonInfo
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public decimal GroupId{ get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public bool Activated { get; set; }
        [DataMember] public bool ShowWithoutChilds { get; set; }
        [DataMember] public int TypeID { get; set; }
        [DataMember] public Multimedia UniversalImage { get; set; }
        [DataMember] public Multimedia TopButtonImage { get; set; }
        [DataMember] public Multimedia NormalImage { get; set; }
        [DataMember] public Multimedia HotImage { get; set; }
        [DataMember] public Multimedia LogoImage { get; set; }
        [DataMember] public int? ParentButtonId { get; set; }
        [DataMember] public Guid Hash { get; set; }
        [DataMember] public string SearchKeys { get; set; }
        [DataMember] public ServiceLanguageDictionaryParam Language { get; set; }
        [DataMember] public List<int> ServiceIds { get; set; }

        /// <summary>
        /// Returns Name as is, including null when no name was set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
