/*
 * Maps TranslatableContent for Entity Framework with an identity key. It sets up a many-to-many
 * link between Parents and their LangDependentInfos, and a one-to-many link to its translations.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using Dial.Weltarel.Data.Model.Culture;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Culture
{
    /// <summary>
    /// Defines the object/relational mapping configuration for the TranslatableContent class .
    /// </summary>
    public class TranslatableContentConfiguration : EntityTypeConfiguration<TranslatableContent>
    {
        public TranslatableContentConfiguration()
        {
            // Primary Key
            HasKey(tc => tc.Id);
            // auto store computed in store
            Property(tc => tc.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);

            // RelationShips
            HasMany(ldc => ldc.Parents).WithMany(o => o.LangDependentInfos);

            // Every translation needs a parent, referenced through TranslatableContentId. Deleting
            // a content row deletes all of its translations.
            HasMany(ldc => ldc.Translations)
                .WithRequired(translation => translation.Parent)
                .HasForeignKey(translation => translation.TranslatableContentId)
                .WillCascadeOnDelete();
        }
    }
}
