// Stand-in for the terminal server (the real server is not part of this project): a WCF
// ServiceHost on 127.0.0.1 (BasicHttpBinding) serving the updates service at
// http://127.0.0.1:<port>/TerminalServer/UpdatesService from a data folder (see DataFolder), and
// the kiosk API's REST routes at http://127.0.0.1:<port + 1>/KioskApi/ (see KioskApi).
//   mono TerminalServer.exe <data folder> [port, 8733 if left out]
using System;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using Garvifen.TerminalServer.UpdatesService;

namespace TerminalServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: TerminalServer.exe <data folder> [port]");
                return 1;
            }

            var port = args.Length > 1 ? int.Parse(args[1]) : 8733;
            var folder = new DataFolder(args[0]);
            // Mono's ServiceHost and a second HttpListener can't share a port.
            var api = new KioskApi(folder).Start(port + 1);
            var host = new ServiceHost(new UpdatesService(folder), new Uri($"http://127.0.0.1:{port}/TerminalServer/"));
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max };
            host.AddServiceEndpoint(typeof(IUpdatesService), binding, "UpdatesService");
            host.Open();
            Console.WriteLine($"Terminal server stand-in at {host.BaseAddresses[0]}UpdatesService, kiosk API at {api}, data: {folder.Root}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
