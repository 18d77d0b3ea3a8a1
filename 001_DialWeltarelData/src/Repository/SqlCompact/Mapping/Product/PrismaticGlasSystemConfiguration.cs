/*
 * Leaves PrismaticGlassSystem.Material unmapped, so Entity Framework stores no column for it and
 * never sets it on load.
 */
using Dial.Weltarel.Data.Model.Article;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Product
{
    public class PrismaticGlasSystemConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<PrismaticGlassSystem>
    {
        public PrismaticGlasSystemConfiguration()
        {
            Ignore(prismaticGlass => prismaticGlass.Material );
        }
    }
}
