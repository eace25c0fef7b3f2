namespace BusinessObjects
{
    /// <summary>
    /// Payment status codes that end a payment as cancelled.
    /// </summary>
    public enum StatusCode
    {
        AFTER_CHARGE_RETURN_ERROR,
        PAY_CANCELLED_OK
    }
}
