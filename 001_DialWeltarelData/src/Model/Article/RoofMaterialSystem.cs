/*
 * Adds a thickness to a facade system and handles its single geometry-wide material. Material only
 * reads that entry, while InitMaterial first creates a transparent default when none exists. Both
 * read Geometry.Materials, so Geometry must be set.
 */
using System;
using System.Linq;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Body.Shape;

namespace Dial.Weltarel.Data.Model.Article
{
    public class RoofMaterialSystem : FacadeSystem
    {
        public virtual double Thickness { get; set; }

        /// <summary>
        /// Returns null when no material is assigned to GeometryAll.
        /// </summary>
        public GeometryMaterial Material => Geometry.Materials.FirstOrDefault(m => m.MaterialAssignment == MaterialAssignment.GeometryAll);

        public GeometryMaterial InitMaterial()
        {
            return InitMaterial(MaterialAssignment.GeometryAll);
        }

        /// <summary>
        /// Adds a transparent default only when no entry has the assignment. Single then throws if
        /// two or more entries already share it.
        /// </summary>
        private GeometryMaterial InitMaterial(MaterialAssignment materialAssignment)
        {
            if (!Geometry.Materials.Any(material => material.MaterialAssignment == materialAssignment))
            {
                var material = new GeometryMaterial().WithDefaultValues(materialAssignment, MaterialType.Transparent);
                Geometry.Materials.Add(material);
            }
            return Geometry.Materials.Single(material => material.MaterialAssignment == materialAssignment);
        }

    }
}
