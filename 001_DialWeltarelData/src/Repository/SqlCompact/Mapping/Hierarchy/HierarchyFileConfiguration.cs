/*
 * Maps HierarchyFile with a composite key of its own Id and the HierarchyId of its owner. Content
 * and Md5Hash are kept out of this table.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using Dial.Weltarel.Data.Model.Marketing;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Hierarchy
{
    /// <summary>
    /// Defines the object/relational mapping configuration for the HierarchyFile class .
    /// </summary>
    public class HierarchyFileConfiguration : EntityTypeConfiguration<HierarchyFile>
    {
        public HierarchyFileConfiguration()
        {
            // The generated Id is paired with HierarchyId, so the same Id value may appear under
            // different hierarchies.
            this
                .HasKey(file => new {file.Id, file.HierarchyId});
            this
                .Property(file => file.Id)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            // Content and Md5Hash get no columns. The stored binary link is the
            // HierarchyFileBinaryId key configured in HierarchyFileBinaryConfiguration.
            this
                .Ignore(file => file.Content);

            this
                .Ignore(file => file.Md5Hash);
            // Each file must belong to a hierarchy, which lists it in Files. Deleting the
            // hierarchy deletes its files.
            this
                .HasRequired(file => file.Hierarchy)
                .WithMany(mi => mi.Files)
                .HasForeignKey(file => file.HierarchyId)
                .WillCascadeOnDelete();
        }
    }
}
