namespace Garvifen.BusinessObjects.CommunalProperties
{
    /// <summary>
    /// A meter of a communal utility template.
    /// </summary>
    public class CounterTemplate
    {
    }
}
