using System.Collections.Generic;
using System.Linq;

namespace Dial.Weltarel.Data.Repository.Abstract
{
    /// <summary>
    /// Access to one entity set; every change is saved at once.
    /// </summary>
    public interface IRepository<T> where T : class
    {
        IEnumerable<T> GetAll();
        IQueryable<T> QueryAll();
        T FindById(int id);
        T Create();
        void Add(T entity);
        void Update(T entity);
        void Delete(T entity);
        void DeleteRange(IEnumerable<T> entities);
    }
}
