/*
 * Checks the catalogue file's life cycle on the concrete SQL Compact persistence service. The file
 * behind the inherited Service is connected, exists and holds one root element whose name and
 * description are both Product Hierarchy. The factory reopens that file once the inherited service
 * is disposed. A service built for a missing path stays disconnected without creating the file
 * until ChangeDb moves it to the existing file.
 */
using System.IO;
using System.Linq;
using Dial.Weltarel.Data.Repository.SqlCompact;
using Xunit;

namespace Dial.Weltarel.Tests
{
    public class CatalogFileTests : CatalogTest
    {
        [CatalogFact]
        public void CreateDbMigratesAndSeedsTheRootElement()
        {
            Assert.True(Service.IsConnected);
            Assert.True(File.Exists(FilePath));

            var root = Service.Hierarchy.GetAll().Single();
            Assert.Null(root.ParentId);
            Assert.Equal("Product Hierarchy", root.DefaultName);
            Assert.Equal("Product Hierarchy", root.DefaultDescription);
        }

        [CatalogFact]
        public void TheFactoryOpensAnExistingFileWithItsOneRoot()
        {
            Service.Dispose();

            var reopened = (SqlCompactPersistenceService) new SqlCePersistenceFactory().GetPersistenceService(FilePath);
            Track(reopened);

            Assert.True(reopened.IsConnected);
            Assert.Equal(FilePath, reopened.DbFilePath);
            Assert.Equal("Product Hierarchy", reopened.Hierarchy.GetAll().Single().DefaultName);
        }

        [CatalogFact]
        public void AMissingFileIsNotConnectedUntilChangeDb()
        {
            var missing = Track(new SqlCompactPersistenceService(FilePath + ".missing", true));
            Assert.False(missing.IsConnected);
            Assert.False(File.Exists(FilePath + ".missing"));
            Service.Dispose();

            missing.ChangeDb(FilePath, true);

            Assert.True(missing.IsConnected);
            Assert.Equal(FilePath, missing.DbFilePath);
            Assert.Single(missing.Hierarchy.GetAll());
        }
    }
}
