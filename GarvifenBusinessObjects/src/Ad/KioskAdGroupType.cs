namespace Garvifen.BusinessObjects.Ad
{
    #region enum

    /// <summary>
    /// Starts at 1. Later members count up implicitly, so inserting a member renumbers every one
    /// after it.
    /// </summary>
    public enum KioskAdGroupType
    {
        Region = 1,
        Dealer,
        Terminal,
        Service,
        ServiceCategory,
        FinSystem
    }

    #endregion

}
