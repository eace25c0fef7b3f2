namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Login credentials with a plain-text password and no serialization attributes.
    /// </summary>
    public class UserInfo
    {
        public string Login { get; set; }
        public string Password { get; set; }
    }
}
