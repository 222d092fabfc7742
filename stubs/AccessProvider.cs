// STAND-IN for Microsoft Access (the Jet OLE DB provider), which cannot be had on this machine.
// A DbProviderFactory that Web.config (and the tests' App.config) registers under
// system.data/DbProviderFactories and that the "AccessProvider" connection string names. It hands
// every call on to SQLite through Mono.Data.Sqlite, after turning the Access SQL that the project
// writes into SQLite's, and hands integers back as Int32, as Access's Long Integer and AutoNumber are.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace AccessStandIn
{
    public sealed class AccessProviderFactory : DbProviderFactory
    {
        public static readonly AccessProviderFactory Instance = new AccessProviderFactory();

        public override DbConnection CreateConnection() => new AccessConnection();

        public override DbCommand CreateCommand() => new AccessCommand();

        public override DbParameter CreateParameter() => new SqliteParameter();

        public override DbDataAdapter CreateDataAdapter() => new AccessDataAdapter();
    }

    public class AccessConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString
        {
            get => Inner.ConnectionString;
            set => Inner.ConnectionString = value;
        }

        public override string Database => Inner.Database;

        public override string DataSource => Inner.DataSource;

        public override string ServerVersion => Inner.ServerVersion;

        public override ConnectionState State => Inner.State;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);

        public override void Open() => Inner.Open();

        public override void Close() => Inner.Close();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);

        protected override DbCommand CreateDbCommand() => new AccessCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public class AccessCommand : DbCommand
    {
        private readonly SqliteCommand inner = new SqliteCommand();
        private AccessConnection connection;

        public override string CommandText { get; set; }

        public override int CommandTimeout
        {
            get => inner.CommandTimeout;
            set => inner.CommandTimeout = value;
        }

        public override CommandType CommandType
        {
            get => inner.CommandType;
            set => inner.CommandType = value;
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get => inner.UpdatedRowSource;
            set => inner.UpdatedRowSource = value;
        }

        protected override DbConnection DbConnection
        {
            get => connection;
            set
            {
                connection = (AccessConnection)value;
                inner.Connection = connection == null ? null : connection.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection => inner.Parameters;

        protected override DbTransaction DbTransaction
        {
            get => inner.Transaction;
            set => inner.Transaction = (SqliteTransaction)value;
        }

        public override void Cancel() => inner.Cancel();

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter() => new SqliteParameter();

        public override int ExecuteNonQuery()
        {
            inner.CommandText = ToSqlite(CommandText);
            return inner.ExecuteNonQuery();
        }

        /// <summary>
        /// An integer comes back as Int32, so "SELECT @@IDENTITY" unboxes with (int).
        /// </summary>
        public override object ExecuteScalar()
        {
            inner.CommandText = ToSqlite(CommandText);
            object result = inner.ExecuteScalar();
            return result is long ? (object)checked((int)(long)result) : result;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            inner.CommandText = ToSqlite(CommandText);
            return inner.ExecuteReader(behavior);
        }

        /// <summary>
        /// Access's dialect in SQLite's words: "@@IDENTITY" is last_insert_rowid() (same connection),
        /// a number run straight into AND ("= 1AND") is parted, and "SELECT TOP n" becomes a LIMIT n
        /// at the end of that same SELECT, also inside a parenthesised subquery.
        /// </summary>
        public static string ToSqlite(string sql)
        {
            sql = sql.Replace("@@IDENTITY", "last_insert_rowid()");
            sql = Regex.Replace(sql, @"(=\s*-?\d+)AND\b", "$1 AND", RegexOptions.IgnoreCase);
            MatchCollection tops = Regex.Matches(sql, @"\bSELECT\s+TOP\s+(\d+)\s", RegexOptions.IgnoreCase);
            for (int m = tops.Count - 1; m >= 0; m--)
            {
                Match top = tops[m];
                int end = sql.TrimEnd(' ', '\t', '\r', '\n', ';').Length;
                int depth = 0;
                for (int i = top.Index + top.Length; i < end; i++)
                {
                    if (sql[i] == '(') depth++;
                    if (sql[i] == ')' && depth-- == 0)
                    {
                        end = i;
                        break;
                    }
                }
                sql = sql.Insert(end, " LIMIT " + top.Groups[1].Value);
                sql = sql.Remove(top.Index, top.Length).Insert(top.Index, "SELECT ");
            }
            return sql;
        }
    }

    /// <summary>
    /// Fills as SQLite gives, then hands every integer column on as Int32.
    /// </summary>
    public class AccessDataAdapter : DbDataAdapter
    {
        protected override int Fill(DataTable[] dataTables, int startRecord, int maxRecords, IDbCommand command, CommandBehavior behavior)
        {
            DataTable raw = new DataTable();
            int count = base.Fill(new[] { raw }, startRecord, maxRecords, command, behavior);
            DataTable table = dataTables[0];
            foreach (DataColumn column in raw.Columns)
            {
                table.Columns.Add(column.ColumnName, column.DataType == typeof(long) ? typeof(int) : column.DataType);
            }
            foreach (DataRow row in raw.Rows)
            {
                table.Rows.Add(row.ItemArray);
            }
            return count;
        }
    }
}
