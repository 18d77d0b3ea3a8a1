/*
 * Maps MarketingInfoFile with a composite key of its Id and the MarketingInfoId of its owner.
 * Content and Md5Hash are kept out of the schema.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using Dial.Weltarel.Data.Model.Marketing;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.MarketingInfo
{
    /// <summary>
    /// Defines the object/relational mapping configuration for the MarketingInfoFile class .
    /// </summary>
    public class MarketingInfoFileConfiguration : EntityTypeConfiguration<MarketingInfoFile>
    {
        public MarketingInfoFileConfiguration()
        {
            // The generated Id is scoped by MarketingInfoId, so a file is addressed by both values
            // together.
            this
                .HasKey(file => new { file.Id, file.MarketingInfoId });
            this
                .Property(file => file.Id)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // Content and Md5Hash get no columns in this table.
            this
                .Ignore(file => file.Content);

            this
                .Ignore(file => file.Md5Hash);
            // Each file must belong to a MarketingInfo, which lists it in Files. Deleting that
            // MarketingInfo deletes its files.
            this
                .HasRequired(file => file.MarketingInfo)
                .WithMany(mi => mi.Files)
                .HasForeignKey(file => file.MarketingInfoId)
                .WillCascadeOnDelete();
        }
    }
}
