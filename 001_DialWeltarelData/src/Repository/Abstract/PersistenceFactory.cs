using Dial.Weltarel.Data.Repository.Abstract;

namespace Dial.Weltarel.Data.Repository.Abstract
{
    /// <summary>
    ///     Factory to create instances of persistence providers.
    /// 
    /// See also Gang of Four - Factory pattern
    /// </summary>
    public abstract class PersistenceFactory
    {
        /// <summary>
        ///     Creates a new persistence service to the specified Db file.
        /// </summary>
        /// <param name="dbFilePath">The file path to the Ce database</param>
        /// <returns>An IPersistenceService capable of handling various data retrieval tasks</returns>
        public abstract IPersistenceService CreatePersistenceService(string dbFilePath);

        /// <summary>
        /// Non-virtual entry point. Whether a new service is built or a cached one is returned is
        /// up to the subclass's CreatePersistenceService.
        /// </summary>
        public IPersistenceService GetPersistenceService(string dbFilePath)
        {
            return CreatePersistenceService(dbFilePath);
        }
    }
}
