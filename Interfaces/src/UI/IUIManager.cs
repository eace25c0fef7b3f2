using System;
using Interfaces.ClientService;

namespace Interfaces.UI
{
    /// <summary>
    /// The kiosk's screens: loads pages by their "Folder/Page" name and shows dialogs over them.
    /// </summary>
    public interface IUIManager
    {
        /// <summary>
        /// The name of the page shown now, as it was given to LoadPage.
        /// </summary>
        string ScreenPageName { get; }

        /// <summary>
        /// The page shown now; callers tell pages apart by their class name.
        /// </summary>
        object ScreenPage { get; }

        /// <summary>
        /// Loads a page; showTimer starts the page's idle timer, isBackProcess marks a move back,
        /// reloadPage loads it again when it is already shown, addToHistory lets the back button return to it.
        /// </summary>
        void LoadPage(string page, bool showTimer, bool isBackProcess, bool reloadPage, bool addToHistory);

        void LoadStartPage();

        void LoadServiceDisabledPage();

        void LoadFinTelVerificationPage(bool pausePayment);

        void LoadStartVerificationPage(Action onVerified);

        void ShowValidationWindow();

        /// <summary>
        /// Shows the translated text of textToken for timeoutSec seconds.
        /// </summary>
        void ShowInfoMessageBox(int textToken, int timeoutSec, bool isWarning, Action onOk, Action onClose);

        void CloseDialog();

        /// <summary>
        /// Asks the client to confirm himself before a change service is added; true when that is
        /// needed, and onConfirmed runs once he has.
        /// </summary>
        bool CheckIfYouNeedToVerifyClientForChangeService(IClientService service, Action onConfirmed);
    }
}
