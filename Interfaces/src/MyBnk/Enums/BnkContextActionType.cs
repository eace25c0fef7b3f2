namespace Interfaces.MyBnk.Enums
{
     /// <summary>
     /// Tells which action the account screen performs next.
     /// </summary>
     public enum BnkContextActionType
    {
        Default,
        SaveTemplates,
        SendCheckToEmail

    }
}
