namespace Interfaces.Printers
{
    public class FontSettings
    {
    }
}
