/*
 * Removes RoofMaterialSystem.Material from the Entity Framework model, so no column holds it and
 * it is not persisted.
 */
using Dial.Weltarel.Data.Model.Article;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Product
{
    public class RoofMaterialSystemConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<RoofMaterialSystem>
    {
        public RoofMaterialSystemConfiguration()
        {
            Ignore(roofMaterial => roofMaterial.Material );
        }
    }
}
