using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Body;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;
using Dial.Weltarel.Data.Model.Measurement;
using Dial.Weltarel.Data.Repository.Abstract;
using Dial.Weltarel.Data.Repository.SqlCompact.Base;
using Dial.Weltarel.Data.Repository.SqlCompact.Impl;
using Dial.Weltarel.Data.Repository.SqlCompact.Impl.Base;
using Dial.Weltarel.Data.Repository.SqlCompact.Impl.Handler;

namespace Dial.Weltarel.Data.Repository.SqlCompact
{
    /// <summary>
    /// Owns one WeltarelDbContext and exposes a repository per entity set; every repository reaches the
    /// database through this service's current DbContext.
    /// </summary>
    public class SqlCompactPersistenceService : IPersistenceService, IDisposable
    {
        /// <summary>
        /// Context that holds the database connection instance.
        /// </summary>
        public WeltarelDbContext DbContext { get; set; }

        /// <summary>
        /// False when the file given to the constructor did not exist; DbContext then stays null
        /// until CreateDb or ChangeDb sets it.
        /// </summary>
        public bool IsConnected => DbContext != null;

        public string DbFilePath { get; protected set; }

        public IRepository<LanguageDependentObject> LanguageDependentObjects { get; protected set; }

        public IRepository<DayLightSystem> DayLights { get; protected set; }
        public IRepository<RoofSystem> Roofs { get; protected set; }
        public IRepository<FacadeSystem> Facades { get; protected set; }
        public IRepository<RoofLightSystem> RoofLights { get; protected set; }
        public IRepository<RoofMaterialSystem> RoofMaterials { get; protected set; }
        public IRepository<FilmSystem> Films { get; protected set; }
        public IRepository<PrismaticGlassSystem> PrismaticGlasses { get; protected set; }
        public IRepository<CurtainSystem> Curtains { get; protected set; }
        public IRepository<LamellarSystem> Lamellars { get; protected set; }

        public IRepository<MarketingInfo> MarketingInfos { get; protected set; }
        public IRepository<MarketingInfoFile> MarketingInfoFiles { get; protected set; }
        public IRepository<MarketingInfoBinary> MarketingInfoBinaries { get; protected set; }
        public IRepository<HierarchyElement> Hierarchy { get; protected set; }
        public IRepository<HierarchyFile> HierarchyFiles { get; protected set; }
        public IRepository<HierarchyFileBinary> HierarchyFileBinaries { get; protected set; }

        public IRepository<Geometry> Geometries { get; protected set; }
        public IRepository<GeometryMaterial> GeometryMaterials { get; protected set; }

        public IRepository<Layer> Layers { get; protected set; }
        public IRepository<LayerMaterial> LayerMaterials { get; protected set; }
        public IRepository<LayerFile> LayerFiles { get; protected set; }
        public IRepository<LayerFileBinary> LayerFileBinaries { get; protected set; }

        public IProductSearchRepository ProductSearchRepository { get; protected set; }

        public IRepository<TranslatableContent> TranslatableContents { get; protected set; }
        public IRepository<Translation> Translations { get; protected set; }

        public BinaryEntityHandler BinaryEntityHandler { get; set; }
        public CultureEntityHandler CultureEntityHandler { get; set; }

        #region constructors

        /// <summary>
        /// Creates a SqlCompactPersistenceService instance, which can be used to access data from the
        /// the database located at the path provided.
        /// </summary>
        /// <param name="dbFilePath">Path to the sdf file holding the business data.</param>
        public SqlCompactPersistenceService(string dbFilePath, bool updateModel)
        {
            // A missing file leaves DbContext and DbFilePath unset instead of creating a database;
            // CreateDb must be called for a new file.
            if (System.IO.File.Exists(dbFilePath))
            {
                DbContext = new WeltarelDbContext(dbFilePath, updateModel);
                DbFilePath = dbFilePath;
            }

            // Repositories are built even without a connection, so they may exist while DbContext
            // is null.
            LanguageDependentObjects = new StandardRepository<LanguageDependentObject>(this);

            DayLights = new ProductRepository<DayLightSystem>(this);
            Roofs = new ProductRepository<RoofSystem>(this);
            Facades = new ProductRepository<FacadeSystem>(this);
            RoofLights = new ProductRepository<RoofLightSystem>(this);
            Films = new ProductRepository<FilmSystem>(this);
            PrismaticGlasses = new ProductRepository<PrismaticGlassSystem>(this);
            Curtains = new ProductRepository<CurtainSystem>(this);
            Lamellars = new ProductRepository<LamellarSystem>(this);
            RoofMaterials = new ProductRepository<RoofMaterialSystem>(this);

            MarketingInfos = new StandardRepository<MarketingInfo>(this);
            MarketingInfoFiles = new StandardRepository<MarketingInfoFile>(this);
            MarketingInfoBinaries = new StandardRepository<MarketingInfoBinary>(this);

            Hierarchy = new HierarchyRepository(this);
            HierarchyFiles = new StandardRepository<HierarchyFile>(this);
            HierarchyFileBinaries = new StandardRepository<HierarchyFileBinary>(this);

            Geometries = new StandardRepository<Geometry>(this);
            GeometryMaterials = new StandardRepository<GeometryMaterial>(this);

            Layers = new StandardRepository<Layer>(this);
            LayerMaterials = new StandardRepository<LayerMaterial>(this);
            LayerFiles = new StandardRepository<LayerFile>(this);
            LayerFileBinaries = new StandardRepository<LayerFileBinary>(this);

            ProductSearchRepository = new ProductSearchRepository(this);

            TranslatableContents = new StandardRepository<TranslatableContent>(this);
            Translations = new StandardRepository<Translation>(this);

            BinaryEntityHandler = new BinaryEntityHandler(this);
            CultureEntityHandler = new CultureEntityHandler(this);
        }

        #endregion

        /// <summary>
        /// Empty database on the file system is created and a database migration is executed to create the up to date database schema.
        /// </summary>
        /// <param name="newDbFilePath">The path to the file, in which the new database is stored.</param>
        /// <param name="updateModel">Indicates whether the context model needs to be updated or not.</param>
        public void CreateDb(string newDbFilePath, bool updateModel)
        {
            // Creating and switching are the same operation; the context constructor creates the
            // file when migration runs against a missing database.
            ChangeDb(newDbFilePath, updateModel);
        }

        /// <summary>
        /// Changes the database currently in use and applys a database migration.
        /// </summary>
        /// <param name="newDbFilePath">The path to the file, in which the new database is stored.</param>
        /// <param name="updateModel">Indicates whether the context model needs to be updated or not.</param>
        public void ChangeDb(string newDbFilePath, bool updateModel)
        {
            // clean up the database context first
            Dispose();
            DbContext = new WeltarelDbContext(newDbFilePath, updateModel);
            DbFilePath = newDbFilePath;
        }

        /// <summary>
        /// Saves all changes in database context upto database.
        /// </summary>
        public void SaveChanges()
        {
            DbContext.SaveChanges();
        }

        /// <summary>
        /// Returns tracked entities to their stored state without touching the database, except for
        /// the reloads of modified entries.
        /// </summary>
        public void DiscardChanges()
        {
            var entries = DbContext.ChangeTracker.Entries()
                .Where(e => e.State != EntityState.Unchanged).ToList();
            foreach (var entry in entries)
            {
                var entity = entry.Entity;
                // Skips entries without an entity object, since neither Set nor Reload can act on
                // them.
                if (entity == null)
                {
                    continue;
                }

                switch (entry.State)
                {
                    case EntityState.Added:
                        // Removing an Added entity from its set detaches it, so it is never
                        // inserted.
                        var set = DbContext.Set(entity.GetType());
                        set.Remove(entity);
                        break;
                    case EntityState.Deleted:
                        // A Deleted entry is marked Unchanged, so the next save neither deletes nor
                        // writes it.
                        entry.State = EntityState.Unchanged;
                        break;
                    case EntityState.Modified:
                        // Reload reads the row again and overwrites in-memory edits; it costs one
                        // database round trip per modified entity.
                        entry.Reload();
                        break;
                }
            }

            // Links that a delete removed with its entities (such as texts and layers) come back
            // too.
            ((IObjectContextAdapter)DbContext).ObjectContext.ObjectStateManager
                .GetObjectStateEntries(EntityState.Deleted).Where(e => e.IsRelationship).ToList()
                .ForEach(e => e.ChangeState(EntityState.Unchanged));
        }

        /// <summary>
        /// Executes a database query with the query and parameters as given.
        /// </summary>
        /// <param name="type">Target type of the query.</param>
        /// <param name="sql">The query string to be executed.</param>
        /// <param name="parameter">The query parameters containing the values to be used.</param>
        /// <returns>The entity instances retrieved.</returns>
        public DbRawSqlQuery SqlQuery(Type type, string sql, params object[] parameter)
        {
            // The result runs only when enumerated, against whatever DbContext is current at that
            // time.
            return DbContext.Database.SqlQuery(type, sql, parameter);
        }

        /// <summary>
        /// Executes a database query with the query and parameters as given.
        /// </summary>
        /// <typeparam name="T">The query result type of the query.</typeparam>
        /// <param name="sql">The query string to be executed.</param>
        /// <param name="parameter">The query parameters containing the values to be used.</param>
        /// <returns>The entity instances retrieved.</returns>
        public DbRawSqlQuery<T> SqlQuery<T>(string sql, params object[] parameter)
        {
            return DbContext.Database.SqlQuery<T>(sql, parameter);
        }

        /// <summary>
        /// Executes a given SQL command and returns the number of rows affected.
        /// </summary>
        /// <param name="sql">The SQL command</param>
        /// <param name="parameter">The query parameters containing the values to be used.</param>
        /// <returns>The number of rows affected</returns>
        public int ExecuteSqlCommand(string sql, params object[] parameter)
        {
            return DbContext.Database.ExecuteSqlCommand(sql, parameter);
        }

        public void Dispose()
        {
            // The null check covers a service whose file did not exist at construction; the
            // reference is kept after disposal.
            DbContext?.Dispose();
        }
    }
}
