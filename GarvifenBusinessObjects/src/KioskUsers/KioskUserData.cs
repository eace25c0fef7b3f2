namespace Garvifen.BusinessObjects.KioskUsers
{
    public class KioskUserData
    {
    }

    public class KioskRegisterData
    {
    }

    public class PersonalAreaSettings
    {
    }

    public class ResetPasswordResult
    {
    }
}
