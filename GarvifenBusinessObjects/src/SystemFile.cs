/*
 * Stores a file record (id, name, path, MD5 string, owning user and creation date) as a data
 * contract whose six private fields are all serialized. Equals, GetHashCode and CompareTo look
 * only at the id, so two records with the same id but different names or paths count as one item
 * in hash sets and dictionaries, and they sort together. ToString gives the name, and Copy makes a
 * shallow duplicate.
 */
using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Identity and ordering are both based on SysFileId alone.
    /// </summary>
    [DataContract]
    public class SystemFile : IComparable
    {
        [DataMember]
        private Decimal? sysFileId;

        [DataMember]
        private string sysFileName;

        [DataMember]
        private string sysFilePath;

        [DataMember]
        private string sysFileMd5;

        [DataMember]
        private Garvifen.BusinessObjects.User.User user;

        [DataMember]
        private DateTime? creationDate;
        
        /// <summary>
        /// Leaves every field null, including the id, so all instances made this way are equal to
        /// each other.
        /// </summary>
        public SystemFile() { }

        /// <summary>
        /// Values are stored as given, with no checks.
        /// </summary>
        public SystemFile(Decimal? sysFileId, String sysFileName, String sysFilePath, String sysFileMd5, Garvifen.BusinessObjects.User.User user, DateTime? creationDate)
        {
            this.sysFileName = sysFileName;
            this.sysFileId = sysFileId;
            this.sysFilePath = sysFilePath;
            this.sysFileMd5 = sysFileMd5;
            this.user = user;
            this.creationDate = creationDate;
        }

        public override string ToString()
        {
            // May return null when no name was set.
            return SysFileName;
        }

        #region IComparable Members

        /// <summary>
        /// A null argument fails the type test and throws ArgumentException; it does not sort
        /// first.
        /// </summary>
        public int CompareTo(object obj)
        {
            // Files without an id sort before files with an id.
            if (obj is SystemFile)
            {
                SystemFile tmpObj = obj as SystemFile;
                // When both ids are set, the decimals are compared directly, so 5 against 12 gives
                // a negative result. Otherwise Nullable.Compare returns 0 for two null ids.
                if (this.sysFileId.HasValue && tmpObj.SysFileId.HasValue)
                    return this.sysFileId.Value.CompareTo(tmpObj.SysFileId);
                else
                    return Nullable.Compare(this.sysFileId, tmpObj.SysFileId);
            }
            else
                throw new ArgumentException("Object is not a SystemFile");
        }

        #endregion
        
        public override int GetHashCode()
        {
            // The hash is based on the id, matching Equals.
            return this.sysFileId.HasValue ? this.sysFileId.Value.GetHashCode() : 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            SystemFile sFile = obj as SystemFile;
            // A different type gives false here and does not throw.
            if (sFile == null) { return false; }

            // Two files whose ids are both null count as equal.
            return this.sysFileId == sFile.SysFileId;
        }

        public SystemFile Copy()
        {
            // A shallow copy: the clone shares the same User instance.
            return this.MemberwiseClone() as SystemFile;
        }

        public string SysFileName
        {
            get { return this.sysFileName; }
            set { this.sysFileName = value; }
        }

        public Decimal? SysFileId
        {
            get { return this.sysFileId; }
            set { this.sysFileId = value; }
        }

        public String SysFilePath
        {
            get { return this.sysFilePath; }
            set { this.sysFilePath = value; }
        }

        public String SysFileMd5
        {
            get { return this.sysFileMd5; }
            set { this.sysFileMd5 = value; }
        }

        public Garvifen.BusinessObjects.User.User User
        {
            get { return this.user; }
            set { this.user = value; }
        }

        public DateTime? CreationDate
        {
            get { return this.creationDate; }
            set { this.creationDate = value; }
        }
    }
}
