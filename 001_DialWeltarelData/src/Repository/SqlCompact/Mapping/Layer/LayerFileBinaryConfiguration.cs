/*
 * Maps LayerFileBinary with an identity key and an unbounded Content column, and links it to the
 * LayerFile rows that reference it.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using Dial.Weltarel.Data.Model.Measurement;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Layer
{
    /// <summary>
    /// Defines the object/relational mapping configuration for the LayerFileBinary class .
    /// </summary>
    public class LayerFileBinaryConfiguration : EntityTypeConfiguration<LayerFileBinary>
    {
        public LayerFileBinaryConfiguration()
        {
            // Lifts the default column length limit so that large measurement files fit.
            Property(binData => binData.Content).IsMaxLength();
            
            HasKey(binary => binary.Id);
            Property(binary => binary.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);

            // Every LayerFile needs a binary through LayerFileBinaryId. Deleting a binary deletes
            // all files that reference it.
            HasMany(binary => binary.LayerFiles)
                .WithRequired(file => file.BinaryData)
                .HasForeignKey(file => file.LayerFileBinaryId)
                .WillCascadeOnDelete();
        }
    }
}
