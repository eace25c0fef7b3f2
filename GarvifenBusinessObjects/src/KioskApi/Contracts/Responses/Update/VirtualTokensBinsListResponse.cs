namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Update
{
    /// <summary>
    /// StringIsTheSame: the kiosk's list already has the hash it sent, so no list comes back.
    /// </summary>
    public enum ResponseCode
    {
        Ok,
        StringIsTheSame
    }

    public class VirtualTokensBinsListResponse
    {
        public ResponseCode ResponseCode { get; set; }

        public string VirtualTokensBinsList { get; set; }
    }
}
