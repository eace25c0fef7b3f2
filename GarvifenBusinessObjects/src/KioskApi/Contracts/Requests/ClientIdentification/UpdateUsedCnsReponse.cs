namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.ClientIdentification
{
    /// <summary>
    /// Result of marking the record as used.
    /// </summary>
    public class UpdateUsedCnsReponse
    {
        public bool Result { get; set; }
    }
}
