using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.User
{
    /// <summary>
    /// Marked both DataContract and Serializable; DataContract decides the WCF wire form.
    /// </summary>
    [DataContract(Name = "User", Namespace = "")]
    [Serializable()]

    public class User
    {
        public User()
        { }

        public User(int userId, string userName, string userLogin, string userPassword)
        {
            this.userId = userId;
            this.userName = userName;
            this.userLogin = userLogin;
            this.userPassword = userPassword;

        }

        [DataMember()]
        private Int32 userId;
        public Int32 UserID { get { return userId; } set { userId = value; } }

        [DataMember(EmitDefaultValue = false)]
        private String userName;
        public String UserName { get { return userName; } set { userName = value; } }

        [DataMember(EmitDefaultValue = false)]
        private String userLogin;
        public String UserLogin { get { return userLogin; } set { userLogin = value; } }

        /// <summary>
        /// Sent in whatever form the caller stored it.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private String userPassword;
        public String UserPassword { get { return userPassword; } set { userPassword = value; } }

        [DataMember(EmitDefaultValue = false)]
        private String userMail;
        public String UserMail { get { return userMail; } set { userMail = value; } }

        [DataMember(EmitDefaultValue = false)]
        private Int32? userGroupProfileId;
        public Int32? UserGroupProfileId { get { return userGroupProfileId; } set { userGroupProfileId = value; } }

        [DataMember(EmitDefaultValue = false)]
        private bool? _needToSendEncashmentCheckToEmail;
        public bool? NeedToSendEncashmentCheckToEmail { get { return _needToSendEncashmentCheckToEmail; } set { _needToSendEncashmentCheckToEmail = value; } }

        [DataMember(EmitDefaultValue = false)]
        private int? _userRoleId;
        public int? UserRoleId { get { return _userRoleId; } set { _userRoleId = value; } }
    }
}
