using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Runtime.InteropServices;
using Dial.Weltarel.Data.Repository.SqlCompact;
using SqlServerCompact;
using Xunit;

// Entity Framework's migration check of two contexts created at once collides: one catalogue at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dial.Weltarel.Tests
{
    /// <summary>
    /// A test that opens a catalogue file: it runs on x86-64 only.
    /// </summary>
    public sealed class CatalogFactAttribute : FactAttribute
    {
        public CatalogFactAttribute()
        {
            if (RuntimeInformation.ProcessArchitecture != Architecture.X64)
                Skip = "System.Data.SQLite ships its native part for x86-64 Linux only";
        }
    }

    /// <summary>
    /// A new catalogue file for each test, created through the service as a caller would.
    /// </summary>
    public abstract class CatalogTest : IDisposable
    {
        private readonly List<SqlCompactPersistenceService> _services = new List<SqlCompactPersistenceService>();
        protected readonly string FilePath = Path.Combine(Path.GetTempPath(), "catalog-" + Guid.NewGuid() + ".sdf");
        private SqlCompactPersistenceService _service;

        static CatalogTest()
        {
            // As the host's config file would, before the first use of Entity Framework.
            DbConfiguration.SetConfiguration(new SqlCeConfiguration());
        }

        /// <summary>
        /// The service on a new catalogue file, created on first use.
        /// </summary>
        protected SqlCompactPersistenceService Service
        {
            get
            {
                if (_service == null)
                {
                    _service = Track(new SqlCompactPersistenceService(FilePath, true));
                    _service.CreateDb(FilePath, true);
                }
                return _service;
            }
        }

        /// <summary>
        /// A second service on the same file, reading what was stored.
        /// </summary>
        protected SqlCompactPersistenceService Reopen()
        {
            return Track(new SqlCompactPersistenceService(FilePath, true));
        }

        protected SqlCompactPersistenceService Track(SqlCompactPersistenceService service)
        {
            _services.Add(service);
            return service;
        }

        public void Dispose()
        {
            _services.ForEach(service => service.Dispose());
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            if (File.Exists(FilePath)) File.Delete(FilePath);
        }
    }
}
