// Stand-in for GEObüro's SQL Server database, reached in GEObüro through OLE DB and a UDL file:
// here the UDL's Data Source names a SQLite file (made from stubs/geobuero), opened with Mono.Data.Sqlite.
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using VELVORA.Core.Contracts.Data;
using VELVORA.Core.Data;

namespace VELVORA.GEObüro.Data.OleDb
{
    public class UdlDbConnector : IDbConnector
    {
        private readonly string connectionString;

        public UdlDbConnector(string udlFile)
        {
            var bytes = File.ReadAllBytes(udlFile);
            var text = bytes.Length > 1 && bytes[0] == 0xFF && bytes[1] == 0xFE ? Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2) : Encoding.UTF8.GetString(bytes);
            var initString = text.Split('\n').Select(l => l.Trim().TrimStart('\uFEFF')).SkipWhile(l => !l.Equals("[oledb]", StringComparison.OrdinalIgnoreCase))
                .FirstOrDefault(l => l.Length > 0 && !l.StartsWith("[") && !l.StartsWith(";"))
                ?? throw new InvalidDataException($"Die UDL-Datei \"{udlFile}\" enthält keine Verbindungszeichenfolge.");
            var builder = new DbConnectionStringBuilder { ConnectionString = initString };
            var dataSource = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(udlFile)), (string)builder["Data Source"]);
            if (!File.Exists(dataSource))
                throw new FileNotFoundException($"Die Datenbank \"{dataSource}\" aus \"{udlFile}\" wurde nicht gefunden.", dataSource);
            connectionString = "Data Source=" + dataSource;
        }

        // T-SQL forms that SQLite reads otherwise: identifiers with '#', ISNULL, and '+' joining strings.
        public static string ToSqlite(string sql)
        {
            var parts = Regex.Split(sql, "('(?:[^']|'')*')");
            for (var i = 0; i < parts.Length; i += 2)
            {
                var part = Regex.Replace(parts[i], @"(?<![\w\[])(\w*#[\w#]*)", "[$1]");
                part = Regex.Replace(part, @"\bISNULL\(", "IFNULL(", RegexOptions.IgnoreCase);
                parts[i] = part.Replace("+", "||");
            }
            return string.Concat(parts);
        }

        private SqliteConnection Open()
        {
            var connection = new SqliteConnection(connectionString);
            connection.Open();
            return connection;
        }

        public DbDataAdapter CreateDataAdapter(string sql) => new SqliteDataAdapter(ToSqlite(sql), connectionString);

        public T ExecuteScalar<T>(string sql)
        {
            using var connection = Open();
            using var command = new SqliteCommand(ToSqlite(sql), connection);
            return (T)DataRowItem.ConvertValue(command.ExecuteScalar(), typeof(T));
        }

        public int ExecuteNonQuery(string sql)
        {
            using var connection = Open();
            using var command = new SqliteCommand(ToSqlite(sql), connection);
            return command.ExecuteNonQuery();
        }
    }

    public static class GBDB
    {
        public static bool IsFilestreamRdy => false;
    }
}
