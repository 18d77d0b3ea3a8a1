/*
 * Base for the SQL Compact repositories. It casts the injected service to
 * SqlCompactPersistenceService, so any other IPersistenceService implementation throws
 * InvalidCastException, and it reads DbContext through that service on every access.
 */
#region

using System.Data.Entity;
using Dial.Weltarel.Data.Repository.Abstract;
using Dial.Weltarel.Data.Repository.SqlCompact.Base;

#endregion

namespace Dial.Weltarel.Data.Repository.SqlCompact.Impl.Base
{
    public class RepositoryBase
    {
        protected readonly SqlCompactPersistenceService PersistenceService;

        protected WeltarelDbContext DbContext => PersistenceService.DbContext;

        public RepositoryBase(IPersistenceService persistenceService)
        {
            PersistenceService = (SqlCompactPersistenceService) persistenceService;
        }

        public void AttachEntityIfRequired(DbSet dbSet, object entity)
        {
            // Attaches only a detached entity; an entity the context already tracks keeps its
            // state, so its pending adds or edits are not reset.
            var dbEntityEntry = DbContext.Entry(entity);
            //Is entity in state 'detached'?.
            if (dbEntityEntry.State == EntityState.Detached)
            {
                //Yes, attach it.
                dbSet.Attach(entity);
            }
        }
    }
}
