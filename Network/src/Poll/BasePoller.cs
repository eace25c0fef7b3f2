using System;
using System.Threading;
using Interfaces.ClientService;
using Interfaces.Network.Clients;
using log4net;
using Newtonsoft.Json;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages;
using Garvifen.BusinessObjects.Push;
using Timer = System.Timers.Timer;

namespace Network.Poll
{
    public class BasePoller<Request, Response> : IBasePushPooller
        where Request : class, IBasePollPushRequest
        where Response : class, IBasePollPushResponce
    {
        protected static readonly ILog Logger = LogManager.GetLogger("BasePoller");

        private const int PollProcessTimeout = 35000;
        private Timer _timer;
        private IClientServiceManager _clientServiceManager;
        private IClientServiceContext _clientServiceContext;

        public int Interval { get; protected set; }
        public Action<Response> ReceiveMessage { get; set; }
        public Func<Request> GetRequest { get; set; }
        public IPollerService<Request, Response> PollerService { get; private set; }
        public bool InPollProcess { get { return !PollProcessEvent.WaitOne(0); } }
        public bool Disposed { get; private set; }

        protected IClientServiceManager ClientServiceManager
        {
            get { return _clientServiceManager ?? (_clientServiceManager = Utilities.DependencyManager.Resolve<IClientServiceManager>()); }
        }

        protected IClientServiceContext ClientServiceContext
        {
            get { return _clientServiceContext ?? (_clientServiceContext = Utilities.DependencyManager.Resolve<IClientServiceContext>()); }
        }
        protected ManualResetEvent PollProcessEvent = new ManualResetEvent(true);

        public BasePoller(int interval, IPollerService<Request, Response> pollerService)
        {
            PollerService = pollerService;
            Interval = interval;

            // Interval is in seconds; the timer takes milliseconds, so 5 gives 5000.
            _timer = new Timer(Interval * 1000) { AutoReset = true };
            _timer.Elapsed += MessagePoll;

            _timer?.Start();
        }

        private void MessagePoll(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Reset before any work so InPollProcess reads true and WaitPollProcessEvent blocks
            // until the finally block sets the event again.
            PollProcessEvent.Reset();
            bool needStopPool = false;
            try
            {
                // The timer is stopped for the whole poll, so a slow server call never overlaps
                // the next tick; the interval counts from the end of one poll.
                _timer?.Stop();
                // The poller service is disposed after every poll and then reused by the next
                // tick.
                using (var poller = PollerService)
                {
                    var message = GetRequest();
                    // A null request skips this tick, but the finally block still restarts the
                    // timer.
                    if (message == null || Disposed)
                    {
                        return;
                    }
                    var pollResult = PollerService.Poll(message);
                    if (pollResult != null && !Disposed)
                    {
                        ReceiveMessage(pollResult);
                        needStopPool = pollResult.NeedEndPoll;
                    }
                }
            }
            catch (Exception ex)
            {

                Logger.Error(ex.Message);
            }
            finally
            {
                // The timer stays stopped only when the server set NeedEndPoll; a failed or empty
                // poll restarts it.
                if (!needStopPool)
                    _timer?.Start();

                PollProcessEvent.Set();
            }

        }


        /// <summary>
        /// Returns after the timeout even if a poll is still running, and gives no sign of which
        /// happened.
        /// </summary>
        public void WaitPollProcessEvent(int millisecondsTimeout = PollProcessTimeout)
        {
            PollProcessEvent.WaitOne(millisecondsTimeout);
        }

        public void Dispose()
        {
            if (Disposed) return;
            // Set first so a poll in flight sees Disposed and skips the callback.
            Disposed = true;

            _timer.Elapsed -= MessagePoll;
            _timer?.Stop();
            _timer?.Dispose();
            _timer = null;
            ReceiveMessage = null;
            GetRequest = null;
            PollerService = null;
        }
    }
}
