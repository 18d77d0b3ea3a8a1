/*
 * Keeps FilmSystem.Material out of the database, since it is a read-only lookup into the
 * geometry's material list.
 */
using Dial.Weltarel.Data.Model.Article;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Product
{
    public class FilmSystemConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<FilmSystem>
    {
        public FilmSystemConfiguration()
        {
            Ignore(film => film.Material );
        }
    }
}
