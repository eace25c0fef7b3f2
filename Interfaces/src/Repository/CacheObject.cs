namespace Interfaces.Repository
{
    public class CacheObject
    {
    }
}
