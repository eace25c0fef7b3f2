using System;
using System.IO;
using System.Text;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.Lj;
using Garvifen.TerminalServer.UpdatesService;
using Interfaces.DB;
using Utilities;

namespace RemoteController.ExecuteQuery
{
    /// <summary>
    /// The server's "execute query" command ("query=&lt;SQL&gt;"): runs the query on the local
    /// database, keeps the result in QueryResultFolder and sends it to the server as
    /// query_&lt;command id&gt;.txt. A select gives its rows, any other statement the number of rows
    /// it changed.
    /// </summary>
    public class ExecuteQueryLogic : RCLogic
    {
        public ExecuteQueryLogic(KioskCommand command, IUpdatesService client)
            : base(command, client)
        {
        }

        protected override void OnExecute()
        {
            var query = ParsedArgs["query"];
            if (string.IsNullOrWhiteSpace(query))
                throw new ArgumentException("Не задан запрос (query)");
            var executor = DependencyManager.Resolve<IExecuteQuery>();
            if (executor == null)
                throw new InvalidOperationException("Выполнение запросов к БД недоступно");

            Log.InfoFormat("Выполнение запроса: {0}", query);
            var result = query.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase)
                ? executor.ExecuteSelectQuery(query)
                : string.Format("Изменено строк: {0}", executor.ExecuteOtherQuery(query));

            var fileName = string.Format("query_{0}.txt", Command.KioskCommandID);
            var data = Encoding.UTF8.GetBytes(result ?? string.Empty);
            File.WriteAllBytes(DispatcherPathProvider.QueryResultFolder + fileName, data);
            Client.SendLogs(Command.KioskCommandID, fileName, data);
            Command.ExecutedSuccess = true;
            Command.ErrorMessage = null;
        }

        protected override void OnException()
        {
            SafeDeleteDirectory(DispatcherPathProvider.QueryResultFolder);
        }
    }
}
