namespace Garvifen.BusinessObjects.Enums
{
    /// <summary>
    /// The value 3 is fixed. Values 1 and 2 are not members.
    /// </summary>
    public enum DealerType
    {
        /// <summary>
        /// PR
        /// </summary>
        Deafult = 0,
        
        /// <summary>
        /// 2Fop
        /// </summary>
        Fop2 = 3
    }
}
