namespace Garvifen.BusinessObjects.Sms
{
    public class SmsElementData
    {
    }
}
