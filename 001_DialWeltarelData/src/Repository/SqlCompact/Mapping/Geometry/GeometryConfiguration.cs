/*
 * Entity Framework mapping for Geometry: Id is the key and is generated by the database, and each
 * geometry belongs to exactly one DayLightSystem as the dependent side. It references that system
 * through a GeometryId column, so deleting the daylight system deletes its geometry.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration.Configuration;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Body.Shape;
using Geo = Dial.Weltarel.Data.Model.Body.Shape.Geometry;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Geometry
{
    public class GeometryConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<Geo>
    {
        public GeometryConfiguration()
        {
            HasKey(geo => new {geo.Id});
            Property(geo => geo.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);

            //Part of Daylight System
            HasRequired(geo => geo.DayLightSystem).WithRequiredDependent(dls => dls.Geometry)
                .Map(conf => conf.MapKey("GeometryId")).WillCascadeOnDelete(true);
        }
    }
}
