// Stand-in for the terminal server's store: a folder the tester fills and reads.
//   commands/*.json   one KioskCommand a file (its public property names; CommandID a number or
//                     a KioskCommandType name, e.g. "RestartOS"); handed out by
//                     GetCommands until a status with ExecutedSuccess set comes back, then moved
//                     to commands/done/.
//   data/<Operation>.* the answer of one operation (the contract's operation name, e.g.
//                     GetAddressTable.json, GetServicesInfoHashByServicesZip.json). JSON is read
//                     into the operation's return type; a byte[] answer is the file's bytes,
//                     gzipped when the operation's name ends in "Zip". An operation with plain
//                     arguments first looks for data/<Operation>/<arg>[_<arg>...].*, e.g.
//                     data/GetLanguagesBatchZip/0.json. No file: the answer is empty (null),
//                     but GenerateCertificate issues a certificate (CertificateIssuer).
//   data/api/         the kiosk API's answers (see KioskApi).
//   received/         each call that carries arguments, as JSON of its arguments by name
//                     (command statuses, logs, software version and progress, planned connects).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.TerminalServer.UpdatesService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace TerminalServer
{
    public class DataFolder
    {
        private static readonly JsonSerializerSettings Json = new JsonSerializerSettings
        {
            ContractResolver = new PublicPropertiesResolver(),
            Formatting = Formatting.Indented
        };

        private readonly object _locker = new object();
        private int _received;

        public DataFolder(string root)
        {
            Root = Path.GetFullPath(root);
        }

        public string Root { get; }

        private string CommandsFolder => Path.Combine(Root, "commands");

        public List<KioskCommand> Commands()
        {
            lock (_locker)
            {
                if (!Directory.Exists(CommandsFolder))
                    return new List<KioskCommand>();
                return Directory.GetFiles(CommandsFolder, "*.json").OrderBy(o => o, StringComparer.Ordinal)
                    .Select(file => ReadCommand(file))
                    .ToList();
            }
        }

        /// <summary>
        /// A command file's CommandID is a number or a KioskCommandType name.
        /// </summary>
        private static KioskCommand ReadCommand(string file)
        {
            var json = JObject.Parse(File.ReadAllText(file));
            var commandId = json["CommandID"];
            if (commandId?.Type == JTokenType.String && !int.TryParse((string)commandId, out _))
                json["CommandID"] = (int)(KioskCommandType)Enum.Parse(typeof(KioskCommandType), (string)commandId, true);
            return json.ToObject<KioskCommand>(JsonSerializer.Create(Json));
        }

        public void CommandStatus(KioskCommand command)
        {
            Answer<object>(command);
            if (command?.ExecutedSuccess == null || !Directory.Exists(CommandsFolder))
                return;
            lock (_locker)
            {
                foreach (var file in Directory.GetFiles(CommandsFolder, "*.json"))
                {
                    if (ReadCommand(file).KioskCommandID != command.KioskCommandID)
                        continue;
                    var done = Directory.CreateDirectory(Path.Combine(CommandsFolder, "done")).FullName;
                    File.Copy(file, Path.Combine(done, Path.GetFileName(file)), true);
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Writes the call to received/ when it carries arguments, and answers it from data/.
        /// </summary>
        public T Answer<T>(params object[] args)
        {
            var operation = OperationName();
            if (args.Length > 0)
                Record(operation, args);
            if (typeof(T) == typeof(object))
                return default(T);

            var file = DataFile(operation, args);
            if (file == null)
                return default(T);
            if (typeof(T) != typeof(byte[]))
                return JsonConvert.DeserializeObject<T>(File.ReadAllText(file), Json);

            var bytes = File.ReadAllBytes(file);
            if (!operation.EndsWith("Zip", StringComparison.Ordinal))
                return (T)(object)bytes;
            using (var zipped = new MemoryStream())
            {
                using (var gzip = new GZipStream(zipped, CompressionMode.Compress))
                    gzip.Write(bytes, 0, bytes.Length);
                return (T)(object)zipped.ToArray();
            }
        }

        private string DataFile(string operation, object[] args)
        {
            var data = Path.Combine(Root, "data");
            if (args.Length > 0 && args.All(o => o is string || (o != null && o.GetType().IsPrimitive)))
            {
                var byArgs = Path.Combine(data, operation);
                var found = Directory.Exists(byArgs) ? Directory.GetFiles(byArgs, string.Join("_", args) + ".*").FirstOrDefault() : null;
                if (found != null)
                    return found;
            }
            return Directory.Exists(data) ? Directory.GetFiles(data, operation + ".*").FirstOrDefault() : null;
        }

        private void Record(string operation, object[] args)
        {
            var parameters = ContractMethod(operation).GetParameters();
            var call = new Dictionary<string, object>();
            for (var i = 0; i < args.Length; i++)
                call[parameters[i].Name] = args[i];
            Record(operation, call);
        }

        /// <summary>
        /// Writes the call to received/ as the JSON of its arguments by name.
        /// </summary>
        public void Record(string operation, Dictionary<string, object> call)
        {
            var received = Directory.CreateDirectory(Path.Combine(Root, "received")).FullName;
            var name = $"{DateTime.Now:yyyyMMdd-HHmmss-fff}-{Interlocked.Increment(ref _received):D4}-{operation}.json";
            // Written aside and moved in, so that a reader never sees half a file.
            var file = Path.Combine(received, name);
            File.WriteAllText(file + ".tmp", JsonConvert.SerializeObject(call, Json));
            File.Move(file + ".tmp", file);
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} {operation} -> received/{name}");
        }

        /// <summary>
        /// The name of the operation being served (the last part of its SOAP action).
        /// </summary>
        private static string OperationName()
        {
            var action = OperationContext.Current.IncomingMessageHeaders.Action;
            return action.Substring(action.LastIndexOf('/') + 1);
        }

        private static MethodInfo ContractMethod(string operation)
        {
            return typeof(IUpdatesService).GetMethods().First(m =>
                (m.GetCustomAttribute<OperationContractAttribute>()?.Name ?? m.Name) == operation);
        }

        /// <summary>
        /// Reads and writes the public read-write properties of every type, also of types marked
        /// [DataContract], whose JSON names would otherwise be their private field names.
        /// </summary>
        private class PublicPropertiesResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return objectType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                    .Cast<MemberInfo>().ToList();
            }

            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                return base.CreateProperties(type, MemberSerialization.OptOut);
            }
        }
    }
}
