/*
 * Entity Framework mapping for Translation that adds no settings, so the default conventions
 * apply.
 */
using System.Data.Entity.ModelConfiguration;
using Dial.Weltarel.Data.Model.Culture;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Culture
{
    public class TranslationConfiguration : EntityTypeConfiguration<Translation>
    {
        public TranslationConfiguration()
        {
            
        }
    }
}
