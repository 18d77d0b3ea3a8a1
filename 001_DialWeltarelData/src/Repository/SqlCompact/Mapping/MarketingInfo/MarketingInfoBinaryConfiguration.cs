/*
 * Entity Framework mapping for MarketingInfoBinary: Content is an unbounded binary column and Id
 * is generated by the database.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Marketing;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.MarketingInfo
{
    public class MarketingInfoBinaryConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<Model.Marketing.MarketingInfoBinary>
    {
        public MarketingInfoBinaryConfiguration()
        {
            Property(binData => binData.Content)
                .IsMaxLength();
            HasKey(binary => binary.Id);

            Property(binary => binary.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);

            // One binary may back many files; each file must reference a binary through
            // MarketingInfoBinaryId, and deleting the binary deletes those files.
            HasMany(binary => binary.MarketingInfoFiles).WithRequired(file => file.BinaryData).HasForeignKey(file => file.MarketingInfoBinaryId).WillCascadeOnDelete();
        }
        
    }
}
