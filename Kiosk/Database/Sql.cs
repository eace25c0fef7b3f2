using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Newtonsoft.Json;

namespace Kiosk.Database
{
    /// <summary>
    /// Runs parameterized statements on the kiosk's database (DBManager.DbPath); each call opens
    /// its own connection, so the managers can be used from any thread.
    /// </summary>
    internal static class Sql
    {
        /// <summary>
        /// Connections take no part in an ambient transaction: under Mono, WCF leaves one
        /// (Transaction.Current) on threads that opened a service host or called a service.
        /// </summary>
        public static SQLiteConnection Open()
        {
            var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = DBManager.DbPath, Enlist = false }.ConnectionString);
            connection.Open();
            return connection;
        }

        public static SQLiteCommand Command(SQLiteConnection connection, string text, params (string Name, object Value)[] args)
        {
            var command = connection.CreateCommand();
            command.CommandText = text;
            foreach (var (name, value) in args)
                command.Parameters.AddWithValue(name, value ?? DBNull.Value);
            return command;
        }

        public static int Execute(string text, params (string, object)[] args)
        {
            using (var connection = Open())
            using (var command = Command(connection, text, args))
                return command.ExecuteNonQuery();
        }

        public static int Execute(SQLiteConnection connection, string text, params (string, object)[] args)
        {
            using (var command = Command(connection, text, args))
                return command.ExecuteNonQuery();
        }

        /// <summary>
        /// The first column of the first row; null when there is no row or the value is NULL.
        /// </summary>
        public static object Scalar(string text, params (string, object)[] args)
        {
            using (var connection = Open())
            using (var command = Command(connection, text, args))
            {
                var value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        public static int Count(string table) => Convert.ToInt32(Scalar("SELECT count(*) FROM " + table));

        public static List<T> Query<T>(string text, Func<IDataRecord, T> read, params (string, object)[] args)
        {
            using (var connection = Open())
            using (var command = Command(connection, text, args))
            using (var reader = command.ExecuteReader())
            {
                var rows = new List<T>();
                while (reader.Read())
                    rows.Add(read(reader));
                return rows;
            }
        }

        /// <summary>
        /// Runs the writes in one transaction: all of them are stored or none.
        /// </summary>
        public static void InTransaction(Action<SQLiteConnection> work)
        {
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction())
            {
                work(connection);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Replaces the table's rows with one row for each item, in one transaction.
        /// </summary>
        public static void ReplaceAll<T>(string table, IEnumerable<T> items, string insert, Func<T, (string, object)[]> values)
        {
            InTransaction(connection =>
            {
                Execute(connection, "DELETE FROM " + table);
                foreach (var item in items)
                    Execute(connection, insert, values(item));
            });
        }

        public static string ToJson(object value) => JsonConvert.SerializeObject(value);

        public static T FromJson<T>(string json) => json == null ? default(T) : JsonConvert.DeserializeObject<T>(json);

        public static T FromJson<T>(IDataRecord record, string column) => FromJson<T>(Text(record, column));

        public static string Text(IDataRecord record, string column)
        {
            var value = record[column];
            return value == DBNull.Value ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static DateTime? Date(IDataRecord record, string column)
        {
            var value = record[column];
            return value == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(value);
        }
    }
}
