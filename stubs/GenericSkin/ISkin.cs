// Stand-in for the kiosk's WPF skin library (not rebuilt here): the skin interface the remote
// controller asks the program for.
namespace GenericSkin.Interfaces
{
    /// <summary>
    /// A skin of the kiosk's screens, known by its name.
    /// </summary>
    public interface ISkin
    {
        string Name { get; }
    }
}
