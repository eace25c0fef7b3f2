// Stand-in for the kiosk's screens (the WPF skin behind IUIManager), which are not in the
// project and cannot run under Mono. It shows nothing: it logs each page and dialog the program
// asks for and keeps the page shown.
using System;
using Interfaces.ClientService;
using Interfaces.UI;
using log4net;

namespace Screens
{
    public class UIManager : IUIManager
    {
        private static readonly ILog Logger = LogManager.GetLogger("Screens");
        private string _dialog;

        public const string ServiceDisabledPage = "ServiceDisabled";

        public string ScreenPageName { get; private set; }

        /// <summary>
        /// Only the page's name is known here, so the page is its name.
        /// </summary>
        public object ScreenPage => ScreenPageName;

        public void LoadPage(string page, bool showTimer, bool isBackProcess, bool reloadPage, bool addToHistory)
        {
            Show(page, $"showTimer={showTimer}, isBackProcess={isBackProcess}, reloadPage={reloadPage}, addToHistory={addToHistory}");
        }

        public void LoadStartPage() => Show("Start", null);

        public void LoadServiceDisabledPage() => Show(ServiceDisabledPage, null);

        public void LoadFinTelVerificationPage(bool pausePayment) => Show("FinTelVerification", $"pausePayment={pausePayment}");

        public void LoadStartVerificationPage(Action onVerified) => Show("StartVerification", null);

        public void ShowValidationWindow() => ShowDialog("ValidationWindow");

        public void ShowInfoMessageBox(int textToken, int timeoutSec, bool isWarning, Action onOk, Action onClose)
        {
            ShowDialog($"InfoMessageBox {textToken} ({timeoutSec} s{(isWarning ? ", warning" : string.Empty)})");
        }

        public void CloseDialog()
        {
            Logger.InfoFormat("Закрыт диалог {0}", _dialog);
            _dialog = null;
        }

        /// <summary>
        /// Confirmation is asked for while the service's cap for unconfirmed clients applies; the
        /// confirmation page is logged, and as no client confirms here, onConfirmed does not run.
        /// </summary>
        public bool CheckIfYouNeedToVerifyClientForChangeService(IClientService service, Action onConfirmed)
        {
            if (service == null || !service.UseMaxWithoutClientConfirmation)
                return false;
            Show("ClientConfirmation", $"service #{service.ServiceId}");
            return true;
        }

        private void Show(string page, string details)
        {
            Logger.InfoFormat("Страница {0} {1}", page, details);
            _dialog = null;
            ScreenPageName = page;
        }

        private void ShowDialog(string dialog)
        {
            Logger.InfoFormat("Диалог {0}", dialog);
            _dialog = dialog;
        }
    }
}
