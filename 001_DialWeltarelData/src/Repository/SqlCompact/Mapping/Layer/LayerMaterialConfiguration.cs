/*
 * Maps LayerMaterial to the LayerMaterial table without DefaultName, as an optional one-to-one
 * companion of a layer.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using Dial.Weltarel.Data.Model;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;
using Dial.Weltarel.Data.Model.Measurement;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Mapping.Layer
{
    /// <summary>
    /// Defines the object/relational mapping configuration for the LayerMaterial class .
    /// </summary>
    public class LayerMaterialConfiguration : EntityTypeConfiguration<LayerMaterial>
    {
        public LayerMaterialConfiguration()
        {
            ToTable("LayerMaterial");
            Ignore(material => material.DefaultName);
            // In this required-to-optional form, Entity Framework uses LayerMaterial's primary key
            // as its foreign key to Layer. Deleting a layer deletes its material.
            HasRequired(material => material.Layer).WithOptional(layer => layer.Material).WillCascadeOnDelete(true);
        }
    }
}
