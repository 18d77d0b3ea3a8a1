/*
 * Maps Layer with a composite key of its Id and owning DayLightSystemId. It leaves three computed
 * properties unmapped and ties each layer to its daylight system and to optional measurement data.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using Dial.Weltarel.Data.Model;
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Measurement;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Layer
{
    /// <summary>
    /// Defines the object/relational mapping configuration for the Layer class .
    /// </summary>
    public class LayerConfiguration : EntityTypeConfiguration<Model.Measurement.Layer>
    {
        public LayerConfiguration()
        {
            // These properties have no columns, so queries cannot filter on them in the database.
            Ignore(layer => layer.IsMaterialLayer);
            Ignore(layer => layer.IsOdlsLayer);
            Ignore(layer => layer.DefaultName);
            HasKey(layer => new { layer.Id, layer.DayLightSystemId});
            Property(layer => layer.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);

            // Fills DayLightSystem.Layers. Deleting a daylight system deletes every layer it owns.
            HasRequired(layer => layer.DayLightSystem).WithMany(dls => dls.Layers).HasForeignKey(layer => layer.DayLightSystemId).WillCascadeOnDelete(true);
            // A layer has at most one LayerFile as measurement data, and that file cannot exist
            // without its layer. LayerFileConfiguration describes the same link from the other
            // side.
            HasOptional(layer => layer.MeasurementData).WithRequired(file => file.Layer).WillCascadeOnDelete(true);

        }
    }
}
