namespace Garvifen.BusinessObjects.Statistics
{
    public class ClientStatisticsData
    {
    }
}
