using System;
using System.ServiceModel;

namespace Garvifen.TerminalServer.EventsService
{
    /// <summary>
    /// The terminal server's events service.
    /// </summary>
    [ServiceContract]
    public interface IEventsService : IDisposable
    {
    }
}

namespace Garvifen.TerminalServer.PaymentsService
{
    /// <summary>
    /// The terminal server's payments service.
    /// </summary>
    [ServiceContract]
    public interface IPaymentsService : IDisposable
    {
    }
}

namespace Garvifen.TerminalServer.TerminalService
{
    /// <summary>
    /// The terminal server's terminal service.
    /// </summary>
    [ServiceContract]
    public interface ITerminalService : IDisposable
    {
    }
}
