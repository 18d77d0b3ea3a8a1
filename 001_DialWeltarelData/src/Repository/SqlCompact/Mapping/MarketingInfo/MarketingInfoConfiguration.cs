/*
 * Entity Framework mapping for MarketingInfo, stored in the MarketingInfo table with a
 * database-generated Id. Each record is the dependent of exactly one DayLightSystem, referenced
 * through a DayLightSystemId column, and is deleted along with it.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration.Configuration;
using Dial.Weltarel.Data.Model.Marketing;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.MarketingInfo
{
    public class MarketingInfoConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<Model.Marketing.MarketingInfo>
    {
        public MarketingInfoConfiguration()
        {
            ToTable("MarketingInfo");
            HasKey(mi => new { mi.Id });
            Property(mi => mi.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);

            // These three default values are not stored: they get no columns and are not loaded.
            Ignore(info=>info.DefaultArticleName);
            Ignore(info=>info.DefaultArticleNumber);
            Ignore(info=>info.DefaultDescriptionText);

            //Part of Daylight System
            HasRequired(mi => mi.DayLightSystem).WithRequiredDependent(dls => dls.MarketingInfo)
                .Map(conf => conf.MapKey("DayLightSystemId")).WillCascadeOnDelete(true);
        }
    }
}
