/*
 * Adds no rules of its own, so FacadeSystem's own properties follow Entity Framework conventions.
 */
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Body.Shape;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Product
{
    public class FacadeSystemConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<FacadeSystem>
    {
        public FacadeSystemConfiguration()
        {
        }
    }
}
