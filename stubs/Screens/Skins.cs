// Stand-in for the skins of the kiosk's WPF screens (the skin library is not rebuilt here): the
// skins the screens can be shown in, known by name, which the remote controller's UpdateSkin looks
// for. "Default" is the settings' default skin (UISettings.Skin), "NewYear" the seasonal skin the
// kiosk properties switch on (EnableNewYearSkin). They draw nothing.
using GenericSkin.Interfaces;

namespace Screens
{
    public class DefaultSkin : ISkin
    {
        public string Name => "Default";
    }

    public class NewYearSkin : ISkin
    {
        public string Name => "NewYear";
    }
}
