/*
 * Leaves the lamellar system's top and bottom material properties unmapped, so Entity Framework
 * creates no columns for them and never loads them.
 */
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Body.Shape;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Product
{
    public class LamellarSystemConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<LamellarSystem>
    {
        public LamellarSystemConfiguration()
        {
            Ignore(lamellar => lamellar.TopMaterial);
            Ignore(lamellar => lamellar.BottomMaterial );
        }
    }
}
