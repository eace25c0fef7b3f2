namespace Garvifen.BusinessObjects.MyBnk.Data
{
    /// <summary>
    /// A saved payment template; Properties holds its "key=value;" parameters.
    /// </summary>
    public class BnkServiceTemplate
    {
        public string Properties { get; set; }
    }
}
