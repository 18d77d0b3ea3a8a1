// Stand-in for SQL Server Compact 4.0, which is Windows-only and not served: this DbConfiguration puts
// System.Data.SQLite behind the provider name "System.Data.SqlServerCe.4.0", so the catalogue file on
// disk is a SQLite file. The host (example, tests) sets it before the first use of Entity Framework,
// as a host's config file would.
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace SqlServerCompact
{
    public class SqlCeConfiguration : DbConfiguration
    {
        public const string InvariantName = "System.Data.SqlServerCe.4.0";

        public SqlCeConfiguration()
        {
            SetProviderFactory(InvariantName, SQLiteFactory.Instance);
            SetProviderServices(InvariantName, ProviderServices);
            SetDefaultConnectionFactory(new SqlCeConnectionFactory(InvariantName));
            SetMigrationSqlGenerator(InvariantName, () => new SqliteMigrationSqlGenerator());
            AddInterceptor(new SqlCeConnectionInterceptor());
        }

        public static DbProviderServices ProviderServices =>
            (DbProviderServices) ((IServiceProvider) SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices));
    }
}
