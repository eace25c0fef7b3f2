namespace Garvifen.BusinessObjects.PaymentInfo
{
    public class PersonalAreaPaymentDataR
    {
    }
}
