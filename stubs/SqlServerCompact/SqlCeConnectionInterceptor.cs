// Stand-in for SQL Server Compact 4.0: makes the SQLite connections that Entity Framework uses behave
// as SQL Server Compact's do where the catalogue relies on it.
using System.Data;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;

namespace SqlServerCompact
{
    /// <summary>
    /// Entity Framework connection interceptor: after every open that raised no error it switches
    /// on SQLite foreign key enforcement for that connection, and when a connection's data source
    /// is read it reports the Data Source of the connection string; every other hook does nothing.
    /// </summary>
    public class SqlCeConnectionInterceptor : IDbConnectionInterceptor
    {
        /// <summary>
        /// SQL Server Compact enforces foreign keys; SQLite does so only when asked, per connection.
        /// </summary>
        public void Opened(DbConnection connection, DbConnectionInterceptionContext interceptionContext)
        {
            if (interceptionContext.Exception != null) return;
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "PRAGMA foreign_keys = ON";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// SQL Server Compact names the file of its connection string as data source, opened or not;
        /// Entity Framework sees by it that a context was pointed at another file.
        /// </summary>
        public void DataSourceGot(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext)
        {
            object dataSource;
            var builder = new DbConnectionStringBuilder { ConnectionString = connection.ConnectionString };
            if (builder.TryGetValue("Data Source", out dataSource))
                interceptionContext.Result = (string) dataSource;
        }

        public void BeginningTransaction(DbConnection connection, BeginTransactionInterceptionContext interceptionContext) { }
        public void BeganTransaction(DbConnection connection, BeginTransactionInterceptionContext interceptionContext) { }
        public void Closing(DbConnection connection, DbConnectionInterceptionContext interceptionContext) { }
        public void Closed(DbConnection connection, DbConnectionInterceptionContext interceptionContext) { }
        public void ConnectionStringGetting(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void ConnectionStringGot(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void ConnectionStringSetting(DbConnection connection, DbConnectionPropertyInterceptionContext<string> interceptionContext) { }
        public void ConnectionStringSet(DbConnection connection, DbConnectionPropertyInterceptionContext<string> interceptionContext) { }
        public void ConnectionTimeoutGetting(DbConnection connection, DbConnectionInterceptionContext<int> interceptionContext) { }
        public void ConnectionTimeoutGot(DbConnection connection, DbConnectionInterceptionContext<int> interceptionContext) { }
        public void DatabaseGetting(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void DatabaseGot(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void DataSourceGetting(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void Disposing(DbConnection connection, DbConnectionInterceptionContext interceptionContext) { }
        public void Disposed(DbConnection connection, DbConnectionInterceptionContext interceptionContext) { }
        public void EnlistingTransaction(DbConnection connection, EnlistTransactionInterceptionContext interceptionContext) { }
        public void EnlistedTransaction(DbConnection connection, EnlistTransactionInterceptionContext interceptionContext) { }
        public void Opening(DbConnection connection, DbConnectionInterceptionContext interceptionContext) { }
        public void ServerVersionGetting(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void ServerVersionGot(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void StateGetting(DbConnection connection, DbConnectionInterceptionContext<ConnectionState> interceptionContext) { }
        public void StateGot(DbConnection connection, DbConnectionInterceptionContext<ConnectionState> interceptionContext) { }
    }
}
