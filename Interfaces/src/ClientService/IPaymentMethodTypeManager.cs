namespace Interfaces.ClientService
{
    /// <summary>
    /// Refreshes the mapping of payment method types.
    /// </summary>
    public interface IPaymentMethodTypeManager
    {
        void RefreshMappingData();
    }
}
