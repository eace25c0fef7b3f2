namespace Garvifen.BusinessObjects.Check
{
    public class ClientCheck
    {
    }
}
