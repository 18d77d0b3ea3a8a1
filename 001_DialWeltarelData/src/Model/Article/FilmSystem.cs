/*
 * Film facade product whose surface material lives in its geometry's material list under the
 * GeometryAll assignment. Material only reads that entry, while InitMaterial creates it on demand.
 */
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Body;
using Dial.Weltarel.Data.Model.Body.Shape;
using System.Linq;

namespace Dial.Weltarel.Data.Model.Article
{
    public class FilmSystem : FacadeSystem
    {
        public virtual double Thickness { get; set; }

        public GeometryMaterial Material
        {
            // Returns null until InitMaterial or other code has added a GeometryAll material.
            get { return Geometry.Materials.FirstOrDefault(m => m.MaterialAssignment == MaterialAssignment.GeometryAll); }
        }

        public GeometryMaterial InitMaterial()
        {
            return InitMaterial(MaterialAssignment.GeometryAll);
        }

        private GeometryMaterial InitMaterial(MaterialAssignment materialAssignment)
        {
            if (Geometry.Materials.All(material => material.MaterialAssignment != materialAssignment))
            {
                var material = new GeometryMaterial().WithDefaultValues(materialAssignment, MaterialType.Transparent);
                Geometry.Materials.Add(material);
            }
            // The add above leaves at least one match; Single still throws if the list already
            // held two materials with this assignment.
            return Geometry.Materials.Single(material => material.MaterialAssignment == materialAssignment);
        }
    }
}
