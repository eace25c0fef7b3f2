namespace Garvifen.Dispatcher.Domain.Features
{
    /// <summary>
    /// Refreshes the kiosk's payment methods for the POS terminal with the given hardware serial;
    /// the result holds the number of payment methods saved.
    /// </summary>
    public interface IUpdatePaymentMethodsDomainCommand : IDomainCommand<int, string>
    {
    }
}
