/*
 * Maps LayerFile, the measurement data of a layer, with a three-part key. Content and Md5Hash are
 * left unmapped.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using Dial.Weltarel.Data.Model;
using Dial.Weltarel.Data.Model.Measurement;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Layer
{
    /// <summary>
    ///  Defines the object/relational mapping configuration for the LayerFile class .
    /// </summary>
    public class LayerFileConfiguration : EntityTypeConfiguration<LayerFile>
    {
        public LayerFileConfiguration()
        {
            Ignore(file => file.Content);

            Ignore(file => file.Md5Hash);

            // LayerId and DayLightSystemId match Layer's own composite key, so the key holds the
            // file's Id plus its layer's full key.
            HasKey(file => new { file.Id, file.LayerId, file.DayLightSystemId });

            Property(file => file.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);

            // Mirrors the optional MeasurementData link in LayerConfiguration, so the two must
            // stay consistent.
            HasRequired(file => file.Layer).WithOptional(layer => layer.MeasurementData).WillCascadeOnDelete();
        }
    }
}
