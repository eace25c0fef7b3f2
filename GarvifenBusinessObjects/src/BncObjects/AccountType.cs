namespace Garvifen.BusinessObjects.BncObjects
{
   /// <summary>
   /// Current is 0 and so is the default for an unset account type.
   /// </summary>
   public enum AccountType
    {
        Current = 0,
        Card = 1,
        Saving = 2,
        Deposit = 3
    }
}
