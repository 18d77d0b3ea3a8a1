using System.Data.Entity;
using Dial.Weltarel.Data.Repository.SqlCompact.Base;
using Dial.Weltarel.Data.Repository.SqlCompact.Migrations;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Initializer
{
    /// <summary>
    /// Migrates the database to the latest migration, using the supplied context so the connection
    /// built in WeltarelDbContext is the one migrated.
    /// </summary>
    public class DbMigrateInitializer : MigrateDatabaseToLatestVersion<WeltarelDbContext, Configuration>
    {
        public DbMigrateInitializer(bool useSuppliedContext, Configuration configuration) : base(useSuppliedContext, configuration)
        {
        }

        public override void InitializeDatabase(WeltarelDbContext context)
        {
            base.InitializeDatabase(context);
        }
    }
}
