/*
 * Describes the entry page of a service as a serializable data contract of three private fields.
 * pageId alone drives Equals, GetHashCode and CompareTo, so two pages with the same id but
 * different names or entry pages count as one. The name and entry page are left out of the
 * serialized output when they are null.
 */
using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Service
{
    /// <summary>
    /// Entry page of a service, identified, compared and ordered by pageId.
    /// </summary>
    [Serializable]
    [DataContract(Name = "ServicePage", Namespace = "")]
    public class ServicePage : IComparable
    {
        /// <summary>
        /// pageId has no EmitDefaultValue = false, so it is always written, even when it is 0.
        /// </summary>
        [DataMember]
        [ObjectLogger(SearchKey = true)]
        private int pageId;

        /// <summary>
        /// When this field is null it is not written; a reader that finds it missing gets null
        /// back, so null survives a round trip.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private string pageName;

        [DataMember(EmitDefaultValue = false)]
        private string entryPage;

        public ServicePage()
        {

        }

        public ServicePage(int pageId, string pageName, string entryPage)
        {
            this.pageId = pageId;
            this.pageName = pageName;
            this.entryPage = entryPage;
        }

        /// <summary>
        /// Returns null when PageName is not set.
        /// </summary>
        public override string ToString()
        {
            return this.PageName;
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj is ServicePage)
            {
                ServicePage s = obj as ServicePage;
                // Int32.CompareTo gives the sign of the difference: page 3 against page 7 is
                // negative, and two pages with id 5 give 0, in line with Equals.
                return this.PageId.CompareTo(s.PageId);
            }
            // A null argument fails the is test and also throws here.
            throw new ArgumentException("Object is not a ServicePage");
        }

        #endregion

        public override int GetHashCode()
        {
            return this.pageId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ServicePage item = obj as ServicePage;
            if (item == null)
                return false;
            return this.pageId == item.PageId;
        }

        public int PageId
        {
            get { return this.pageId; }
            set { this.pageId = value; }
        }

        public string PageName
        {
            get { return this.pageName; }
            set { this.pageName = value; }
        }

        public string EntryPage
        {
            get { return this.entryPage; }
            set { this.entryPage = value; }
        }
    }
}
