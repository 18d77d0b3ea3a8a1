/*
 * Generic repository over the context's DbSet for T, in which every write calls SaveChanges at
 * once; subclasses hook in by overriding those methods.
 */
#region

using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

#endregion

namespace Dial.Weltarel.Data.Repository.SqlCompact.Impl.Base
{
    public class StandardRepository<T> : RepositoryBase, Abstract.IRepository<T> where T : class
    {
         protected DbSet<T> DbSet => DbContext.Set<T>();

        public StandardRepository(Abstract.IPersistenceService persistenceService)
            : base(persistenceService)
        {
        }

        public virtual IEnumerable<T> GetAll()
        {
            // Returns the DbSet itself, so each enumeration queries the database again.
            return DbSet;
        }

        public IQueryable<T> QueryAll()
        {
            return DbSet;
        }

        public virtual T FindById(int id)
        {
            // Find returns an entity the context already tracks without running a query, and null
            // when no row has this key.
            return DbSet.Find(id);
        }

        public virtual T Create()
        {
            // The created instance is not added to the set; call Add to store it.
            return DbSet.Create();
        }

        public virtual void Add(T entity)
        {
            DbSet.Add(entity);
            SaveChanges();
        }

        public virtual void Update(T entity)
        {
            // Only saves, so the entity must already be tracked by this context for its changes to
            // be found.
            SaveChanges();
        }

        public virtual void Delete(T entity)
        {
            DbSet.Remove(entity);
            SaveChanges();
        }

        public virtual void DeleteRange(IEnumerable<T> entities)
        {
            DbSet.RemoveRange(entities);
            SaveChanges();
        }

        public virtual void SaveChanges()
        {
            DbContext.SaveChanges();
        }
    }
}
