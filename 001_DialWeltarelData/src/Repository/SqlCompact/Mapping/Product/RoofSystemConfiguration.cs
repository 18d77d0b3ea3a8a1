/*
 * Registers a mapping type for RoofSystem that adds nothing, so Entity Framework's conventions
 * decide its table, key and relations.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;
using Dial.Weltarel.Data.Model.Measurement;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Product
{
    /// <summary>
    /// Defines the object/relational mapping configuration for the RoofSystem class .
    /// </summary>
    public class RoofSystemConfiguration : EntityTypeConfiguration<RoofSystem>
    {
        /// <summary>
        /// The empty body is where explicit keys, ignores or relations for RoofSystem would be
        /// declared.
        /// </summary>
        public RoofSystemConfiguration()
        {

        }
    }
}
