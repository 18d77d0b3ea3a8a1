/*
 * Entity Framework mapping for DayLightSystem with a database-generated Id; ProductType and
 * HasLayerData are left out of the table. It is the principal of the one-to-one link to
 * MarketingInfo, matching the dependent side configured for MarketingInfo, and deleting it
 * cascades to that record.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Dial.Weltarel.Data.Model.Article.Base;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Product
{
    public class DayLightSystemConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<DayLightSystem>
    {
        public DayLightSystemConfiguration()
        {
            HasKey(dls => dls.Id);
            
            Property(dls => dls.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            Ignore(dls => dls.ProductType);
            Ignore(dls => dls.HasLayerData);
            // DayLightSystems will always have a marketing info
            HasRequired(dls => dls.MarketingInfo)
                .WithRequiredPrincipal(mi => mi.DayLightSystem)
                .WillCascadeOnDelete();
 
        }
    }
}
