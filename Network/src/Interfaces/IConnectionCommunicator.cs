using DotRas;
using Network.Data;
using SettingsConfig.PPPSettings;

namespace Network.Interfaces
{
    internal interface IConnectionCommunicator
    {
        /// <summary>
        /// Phone book holding the dial-up entries.
        /// </summary>
        RasPhoneBook PhoneBook { get; }
        /// <summary>
        /// Routes taken before connecting, kept so they can be compared or restored later.
        /// </summary>
        WindowsRoute[] InitialRoutes { get; }
        global::Interfaces.Network.INetworkInterface CurrentInterface { get; }

        /// <summary>
        /// identifies whether UAC is the "on" state
        /// then, we must refresh defaut gateway, which 
        /// was changed due to application restart
        /// this should never happen, but if you attemp to start
        /// Calrano-SDK with admin rights - its possible
        /// also it is necessary to avoid OpenVPN conflicts
        /// </summary>
        bool IsUACEnabled { get; }
        bool IsConfiguredManually { get; }

        /// <summary>
        /// Looks up carrier data settings by mobile country and network code.
        /// </summary>
        GprsSetting GetGPRSSettings(string mcc, string mnc);
        void OnModemDisconnected();
    }
}
