/*
 * Maps GeometryMaterial to the GeometryMaterial table. The key combines the material Id with its
 * owning GeometryId, and DefaultName is left out of the schema.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Model.Culture;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Geometry
{
    /// <summary>
    /// Defines the object/relational mapping configuration for the GeometryMaterial class .
    /// </summary>
    public class GeometryMaterialConfiguration : EntityTypeConfiguration<GeometryMaterial>
    {
        public GeometryMaterialConfiguration()
        {
            ToTable("GeometryMaterial");
            Ignore(material => material.DefaultName);
            // Id stays database-generated even inside the composite key, so only GeometryId has to
            // be set before insert.
            HasKey(layer => new {layer.Id, layer.GeometryId});
            Property(layer => layer.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
  
            // Each material must belong to a geometry, which lists it in Materials. Deleting the
            // geometry deletes its materials.
            HasRequired(material => material.Geometry)
                .WithMany(geometry => geometry.Materials)
                .HasForeignKey(material => material.GeometryId)
                .WillCascadeOnDelete();
        }
    }
}
