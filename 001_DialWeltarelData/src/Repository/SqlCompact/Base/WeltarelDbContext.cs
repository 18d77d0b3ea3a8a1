/*
 * Sets up the Entity Framework context for a SQL Server Compact database file, with one DbSet per
 * stored entity. The path-taking constructor turns on lazy-loading proxies, points both the
 * context and a migrations configuration at the same file, then forces initialization, migrating
 * first when asked. The model mapping comes from configuration classes in this assembly, with
 * singular table names.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Reflection;
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;
using Dial.Weltarel.Data.Model.Measurement;
using Dial.Weltarel.Data.Repository.SqlCompact.Initializer;
using Dial.Weltarel.Data.Repository.SqlCompact.Migrations;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Base
{
    public class WeltarelDbContext : DbContext
    {
        public DbSet<LanguageDependentObject> LanguageDependentObjects { get; set; }

        public DbSet<DayLightSystem> DayLights { get; set; }
        public DbSet<RoofSystem> Roofs { get; set; }
        public DbSet<FacadeSystem> Facades { get; set; }
        public DbSet<RoofLightSystem> RoofLights { get; set; }
        public DbSet<FilmSystem> Films { get; set; }
        public DbSet<PrismaticGlassSystem> PrismaticGlasses { get; set; }
        public DbSet<CurtainSystem> Curtains { get; set; }
        public DbSet<LamellarSystem> Lamellars { get; set; }

        public DbSet<Geometry> Geometries { get; set; }
        public DbSet<GeometryMaterial> GeometryMaterials { get; set; }

        public DbSet<MarketingInfo> MarketingInfos { get; set; }
        public DbSet<HierarchyElement> Hierarchy { get; set; }

        public DbSet<Layer> Layers { get; set; }
        public DbSet<LayerMaterial> LayerMaterials { get; set; }
        public DbSet<LayerFile> LayerFiles { get; set; }
        public DbSet<LayerFileBinary> LayerFileBinaries { get; set; }

        public DbSet<MarketingInfoBinary> BinaryDatas { get; set; }
        public DbSet<MarketingInfoFile> MarketingInfoFiles { get; set; }
        public DbSet<HierarchyFile> HierarchyFiles { get; set; }

        public DbSet<TranslatableContent> TranslatableContents { get; set; }
        public DbSet<Translation> Translations { get; set; }

        #region constructors

        /// <summary>
        /// This constructor sets no connection string and runs no initialization, so the base
        /// DbContext defaults apply.
        /// </summary>
        public WeltarelDbContext()
        {
        }

        /// <summary>
        /// The connection string must be set before Database.Initialize runs, because
        /// initialization opens the database.
        /// </summary>
        public WeltarelDbContext(string dbFilePath, bool updateModel)
        {
            ConfigureFeatures();
            var connConfiguration = ConfigureConnection(dbFilePath);
            InitializeDatabase(connConfiguration, updateModel);
        }

        #endregion

        #region configuration

        private void ConfigureFeatures()
        {
            // Lazy loading works only through proxies, so navigation properties such as
            // MarketingInfo load when first read.
            Configuration.ProxyCreationEnabled = true;
            Configuration.LazyLoadingEnabled = true;
            Configuration.AutoDetectChangesEnabled = true;
        }

        private Configuration ConfigureConnection(string dbFilePath)
        {
            // Max Database Size is in megabytes. For example, "x.sdf" gives "Data Source=x.sdf;Max
            // Database Size=4000".
            var connectionString = string.Format("Data Source={0};Max Database Size=4000", dbFilePath);
            // TargetDatabase tells the migrator which file to migrate; the provider name selects
            // SQL Server Compact 4.0.
            var connConfiguration = new Configuration
            {
                TargetDatabase = new DbConnectionInfo(connectionString, "System.Data.SqlServerCe.4.0")
            };
            // With useSuppliedContext true, the migrator works on this context, so its connection
            // must point at the same file.
            Database.Connection.ConnectionString = connectionString;
            return connConfiguration;
        }

        private void InitializeDatabase(Configuration connConfiguration, bool updateModel)
        {
            // When false, no initializer is set here, and whichever one is already registered for
            // this type runs instead.
            if (updateModel)
            {
                // SetInitializer is static per context type, so this choice also applies to later
                // WeltarelDbContext instances.
                Database.SetInitializer(new DbMigrateInitializer(useSuppliedContext: true, configuration: connConfiguration));
            }

            // Passing true runs the initializer even if it already ran for this context type in
            // the app domain.
            Database.Initialize(true);
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Registers every configuration class in the assembly that holds this context.
            modelBuilder.Configurations.AddFromAssembly(Assembly.GetAssembly(GetType()));
            // Table names stay singular, so DayLightSystem maps to a table named DayLightSystem.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
        }

        #endregion
    }
}
