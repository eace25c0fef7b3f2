namespace Interfaces
{
    public interface IAdvertisementPlayer : IInitializable
    {
        void MonitorFound(bool found);
    }
}
