namespace Garvifen.BusinessObjects.User
{
    /// <summary>
    /// Only one role exists, with value 1, so a default of 0 matches no role.
    /// </summary>
    public enum UserRole
    {
        Encash = 1
    }
}
