/*
 * Maps HierarchyFileBinary with an identity key and an unbounded Content column. It links each
 * binary row to the HierarchyFile rows that reference it.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using Dial.Weltarel.Data.Model.Marketing;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Hierarchy
{
    /// <summary>
    /// Defines the object/relational mapping configuration for the HierarchyFileBinary class .
    /// </summary>
    public class HierarchyFileBinaryConfiguration : EntityTypeConfiguration<HierarchyFileBinary>
    {
        public HierarchyFileBinaryConfiguration()
        {
            HasKey(binary => binary.Id);
            Property(binary => binary.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);

            // IsMaxLength removes the default length limit, so large file contents fit.
            Property(binData => binData.Content).IsMaxLength();

            // Every HierarchyFile must point to a binary through HierarchyFileBinaryId. Deleting a
            // binary deletes all files that reference it.
            HasMany(binary => binary.HierarchyFiles)
                .WithRequired(file => file.BinaryData)
                .HasForeignKey(file => file.HierarchyFileBinaryId)
                .WillCascadeOnDelete();
        }
    }
}
