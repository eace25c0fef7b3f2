using Garvifen.BusinessObjects.Client;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Adds the communal billing fields on top of IClientServiceConvertible.
    /// </summary>
    public interface IComunalClientServiceConvertible : IClientServiceConvertible
    {
        CommunalProperties.ServiceTypeIcon ServiceType { get; set; }

        bool IsRest { get; set; }

        string PersonalAccountNumber { get; set; }

        string ServiceName { get; set; }

        bool IsFixedPrice { get; set; }
    }
}
