/*
 * Describes the shape data of one DayLightSystem: its type, its material set, an adjustable flag
 * and optional X/Y bounds, steps, surface and rise, where null means no value.
 */
using System.Collections.Generic;
using Dial.Weltarel.Data.Model.Article.Base;

namespace Dial.Weltarel.Data.Model.Body.Shape
{
    public class Geometry
    {
        public virtual int Id { get; set; }
        public virtual DayLightSystem DayLightSystem { get; set; }
        public virtual GeometryType GeometryType { get; set; }
        public virtual ISet<GeometryMaterial> Materials { get; set; }
        public virtual bool IsAdjustable { get; set; }
        public virtual double? MinX { get; set; }
        public virtual double? MaxX { get; set; }
        public virtual double? MinY { get; set; }
        public virtual double? MaxY { get; set; }
        public virtual double? StepX { get; set; }
        public virtual double? StepY { get; set; }
        public virtual double? MaxSurface { get; set; }
        public virtual double? Rise { get; set; }

        /// <summary>
        /// Starts Materials as an empty set so the article classes' Init methods can query and add
        /// to it without a null check.
        /// </summary>
        public Geometry()
        {
            Materials = new HashSet<GeometryMaterial>();
        }
    }
}
