namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Card
{
    /// <summary>
    /// Card payload returned to the kiosk, holding the card number as a string.
    /// </summary>
    public class CardData
    {
        public string RealCardNumber { get; set; }
    }
}
