// Stand-in for the kiosk's screens (the WPF skin behind IUIManager), which are not in the
// project and cannot run under Mono. It shows nothing: it logs each page and dialog the program
// asks for and remembers them, so that the pages asked for can be checked.
using System;
using System.Collections.Generic;
using Interfaces.ClientService;
using Interfaces.UI;
using log4net;

namespace Screens
{
    public class UIManager : IUIManager
    {
        private static readonly ILog Logger = LogManager.GetLogger("Screens");
        private readonly List<string> _asked = new List<string>();

        /// <summary>
        /// The page shown: only its name is known here.
        /// </summary>
        public class Page
        {
            public Page(string name)
            {
                Name = name;
            }

            public string Name { get; }

            public override string ToString() => Name;
        }

        public const string StartPage = "Start";
        public const string ServiceDisabledPage = "ServiceDisabled";
        public const string FinTelVerificationPage = "FinTelVerification";
        public const string StartVerificationPage = "StartVerification";
        public const string ClientConfirmationPage = "ClientConfirmation";

        public string ScreenPageName { get; private set; }

        public object ScreenPage { get; private set; }

        /// <summary>
        /// The dialog shown over the page, or null.
        /// </summary>
        public string Dialog { get; private set; }

        /// <summary>
        /// Every page and dialog asked for, in order.
        /// </summary>
        public IList<string> Asked
        {
            get
            {
                lock (_asked)
                    return _asked.ToArray();
            }
        }

        public void LoadPage(string page, bool showTimer, bool isBackProcess, bool reloadPage, bool addToHistory)
        {
            Show(page, $"showTimer={showTimer}, isBackProcess={isBackProcess}, reloadPage={reloadPage}, addToHistory={addToHistory}");
        }

        public void LoadStartPage() => Show(StartPage, null);

        public void LoadServiceDisabledPage() => Show(ServiceDisabledPage, null);

        public void LoadFinTelVerificationPage(bool pausePayment) => Show(FinTelVerificationPage, $"pausePayment={pausePayment}");

        public void LoadStartVerificationPage(Action onVerified) => Show(StartVerificationPage, null);

        public void ShowValidationWindow() => ShowDialog("ValidationWindow");

        public void ShowInfoMessageBox(int textToken, int timeoutSec, bool isWarning, Action onOk, Action onClose)
        {
            ShowDialog($"InfoMessageBox {textToken} ({timeoutSec} s{(isWarning ? ", warning" : string.Empty)})");
        }

        public void CloseDialog()
        {
            Logger.InfoFormat("Закрыт диалог {0}", Dialog);
            Dialog = null;
        }

        /// <summary>
        /// Confirmation is asked for while the service's cap for unconfirmed clients applies; the
        /// confirmation page is logged, and as no client confirms here, onConfirmed does not run.
        /// </summary>
        public bool CheckIfYouNeedToVerifyClientForChangeService(IClientService service, Action onConfirmed)
        {
            if (service == null || !service.UseMaxWithoutClientConfirmation)
                return false;
            Show(ClientConfirmationPage, $"service #{service.ServiceId}");
            return true;
        }

        private void Show(string page, string details)
        {
            Logger.InfoFormat("Страница {0} {1}", page, details);
            lock (_asked)
                _asked.Add(page);
            Dialog = null;
            ScreenPageName = page;
            ScreenPage = new Page(page);
        }

        private void ShowDialog(string dialog)
        {
            Logger.InfoFormat("Диалог {0}", dialog);
            lock (_asked)
                _asked.Add(dialog);
            Dialog = dialog;
        }
    }
}
