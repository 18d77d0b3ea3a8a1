/*
 * One layer of a daylight system, ordered by Position. A layer is backed by a 3D material, by an
 * ODLS measurement file, or both, and the two Is flags report which of these is present.
 */
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Culture;

namespace Dial.Weltarel.Data.Model.Measurement
{
    public class Layer
    {
        public virtual int Id { get; set; }
        public virtual DayLightSystem DayLightSystem { get; set; }
        public virtual int DayLightSystemId { get; set; }
        public virtual int Position { get; set; }
        public virtual double LayerGap { get; set; }

        // only ODLS 3D
        public virtual LayerMaterial Material { get; set; }

        // only ODLS
        public virtual LayerFile MeasurementData { get; set; }

        public bool IsMaterialLayer
        {
            get { return Material != null; }
        }

        public bool IsOdlsLayer
        {
            get { return MeasurementData != null; }
        }

        public string DefaultName
        {
            get
            {
                // When a layer has both, the file name wins. A layer with neither dereferences a
                // null Material here, so at least one of them must be set.
                return IsOdlsLayer
                    ? MeasurementData.Name
                    : Material.GetLdi(0, TranslationType.Name, true);
            }
        }
    }
}
