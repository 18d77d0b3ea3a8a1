/*
 * Excludes the curtain's inner and outer material properties from Entity Framework mapping, so
 * they get no columns and are never written or loaded by the context.
 */
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Body.Shape;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Product
{
    /// <summary>
    ///     Extra mappings for the product CurtainSystem
    /// </summary>
    public class CurtainSystemConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<CurtainSystem>
    {
        public CurtainSystemConfiguration()
        {
            Ignore(curtain => curtain.InnerMaterial);
            Ignore(curtain => curtain.OuterMaterial);
        }
    }
}
