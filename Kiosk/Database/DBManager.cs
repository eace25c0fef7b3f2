using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using DependencyModule;
using Garvifen.BusinessObjects.Enums;
using Interfaces.DB;
using Interfaces.DB.Events;
using Interfaces.Exceptions;
using log4net;

namespace Kiosk.Database
{
    /// <summary>
    /// The kiosk's local SQLite database: the file, its schema (Schema.sql, created on first
    /// start), its password and queries run as given.
    /// </summary>
    public class DBManager : IDBManager, IExecuteQuery
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(DBManager));

        /// <summary>
        /// The database file: &lt;root&gt;\Dispatcher\DB\kiosk.db unless set.
        /// </summary>
        public static string DbPath { get; set; } = Path.Combine(DependencyProperties.SystemDirectory, "Dispatcher", "DB", "kiosk.db");

        public InitializePriority InitPriority => InitializePriority.Critical;

        public bool IsInitialized { get; private set; }

        public bool Initialize()
        {
            Create();
            IsInitialized = true;
            return true;
        }

        public void Uninitialize()
        {
            SQLiteConnection.ClearAllPools();
            IsInitialized = false;
        }

        public bool Exists => throw new NotSupportedException();

        public bool DbExists() => throw new NotSupportedException();

        public string ConnectionString => throw new NotSupportedException();

        public bool HasError { get; set; }

        public string ErrorMessage { get; set; }

        public event EventHandler<DbErrorArgs> DbError;

        /// <summary>
        /// Creates the folder, the file and the tables that are missing; existing data stays.
        /// </summary>
        public void Create()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(DbPath)));
            string schema;
            using (var stream = typeof(DBManager).Assembly.GetManifestResourceStream("Kiosk.Database.Schema.sql"))
            using (var reader = new StreamReader(stream, Encoding.UTF8))
                schema = reader.ReadToEnd();
            Sql.Execute(schema);
            Logger.Info($"База данных {DbPath} готова");
        }

        /// <summary>
        /// Deletes the file and creates an empty database. Connections open without a password
        /// (see ChangePassword), so withoutCert makes no difference: the new file has none.
        /// </summary>
        public void Recreate(bool withoutCert = false)
        {
            SQLiteConnection.ClearAllPools();
            File.Delete(DbPath);
            Logger.Warn($"База данных {DbPath} удалена и будет создана заново");
            Create();
        }

        /// <summary>
        /// Encrypts the database with a password derived from the certificate (SHA-256 of the
        /// certificate, hex). Needs an SQLite build with encryption (sqlite3_rekey); without one
        /// it throws SqliteCryptoExeption, which callers answer by recreating the database.
        /// </summary>
        public void ChangePassword(X509Certificate2 cert)
        {
            string password;
            using (var sha = SHA256.Create())
                password = string.Concat(sha.ComputeHash(cert.RawData).Select(b => b.ToString("x2")));
            try
            {
                using (var connection = Sql.Open())
                    connection.ChangePassword(password);
            }
            catch (Exception ex) when (ex is EntryPointNotFoundException || ex is SQLiteException)
            {
                throw new SqliteCryptoExeption("Не удалось зашифровать базу данных: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Rows of the result, one line each, columns separated by tabs; the first line names the
        /// columns, NULL stands for a null value.
        /// </summary>
        public string ExecuteSelectQuery(string text)
        {
            using (var connection = Sql.Open())
            using (var command = Sql.Command(connection, text))
            using (var reader = command.ExecuteReader())
            {
                var result = new StringBuilder();
                result.Append(string.Join("\t", Enumerable.Range(0, reader.FieldCount).Select(reader.GetName))).Append(Environment.NewLine);
                while (reader.Read())
                {
                    var values = Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? "NULL"
                        : reader.GetValue(i) is byte[] bytes ? BitConverter.ToString(bytes).Replace("-", string.Empty)
                        : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture));
                    result.Append(string.Join("\t", values)).Append(Environment.NewLine);
                }
                return result.ToString();
            }
        }

        public int ExecuteOtherQuery(string text) => Sql.Execute(text);

        public void Vacuum() => throw new NotSupportedException();
        public int DbVersion => throw new NotSupportedException();
        public void TestConnection() => throw new NotSupportedException();
        public void UpdateDbStructure(out int oldVersion, out int newVersion) => throw new NotSupportedException();
        public bool CheckForCompatibility(int terminalId) => throw new NotSupportedException();
        public void ChangePassword(string certSerialNumber, X509Certificate2 cert) => throw new NotSupportedException();
        public bool IntegrityCheck(out string message) => throw new NotSupportedException();
        public bool IntegrityCheckAndRecreateIfDamaged(bool withoutCert = false) => throw new NotSupportedException();
        public bool RecreateDb() => throw new NotSupportedException();
    }
}
