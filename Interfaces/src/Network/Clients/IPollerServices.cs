namespace Interfaces.Network.Clients
{
    public interface IPollerServices
    {
    }
}
