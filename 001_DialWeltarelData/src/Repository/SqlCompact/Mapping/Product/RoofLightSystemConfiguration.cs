/*
 * Excludes RoofLightSystem.CurbMaterial from the Entity Framework model, so it gets no column and
 * is not persisted.
 */
using Dial.Weltarel.Data.Model.Article;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Product
{
    public class RoofLightSystemConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<RoofLightSystem>
    {
        public RoofLightSystemConfiguration()
        {
            Ignore(roofLight => roofLight.CurbMaterial);
        }
    }
}
