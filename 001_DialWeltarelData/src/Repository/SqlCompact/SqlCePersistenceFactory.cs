/*
 * Builds the SQL Server Compact persistence service on the first call and returns that instance
 * afterwards, ignoring the path given in later calls.
 */
using Dial.Weltarel.Data.Repository.Abstract;

namespace Dial.Weltarel.Data.Repository.SqlCompact
{
    public class SqlCePersistenceFactory : PersistenceFactory
    {
        private SqlCompactPersistenceService _persistenceService;
        public override IPersistenceService CreatePersistenceService(string dbFilePath)
        {
            return _persistenceService ?? (_persistenceService = new SqlCompactPersistenceService(dbFilePath, true));
        }
    }
}
