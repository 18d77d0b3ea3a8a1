/*
 * Keeps one material covering the whole geometry, under GeometryAll, in Geometry.Materials,
 * alongside a thickness value. Material stays null until InitMaterial has added a transparent
 * default.
 */
using System.Linq;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Properties;

namespace Dial.Weltarel.Data.Model.Article
{
  public class PrismaticGlassSystem : FacadeSystem
  {
    public virtual double Thickness { get; set; }

    public GeometryMaterial Material
    {
      get { return Geometry.Materials.FirstOrDefault(m => m.MaterialAssignment == MaterialAssignment.GeometryAll); }
    }

    public GeometryMaterial InitMaterial()
    {
      return InitMaterial(MaterialAssignment.GeometryAll);
    }

    /// <summary>
    /// Creates the default only if no entry with this assignment exists, so repeated calls return
    /// the same entry rather than adding another.
    /// </summary>
    private GeometryMaterial InitMaterial(MaterialAssignment materialAssignment)
    {
      if (Geometry.Materials.All(material => material.MaterialAssignment != materialAssignment))
      {
        var newItem = new GeometryMaterial().WithDefaultValues(materialAssignment, MaterialType.Transparent);
        Geometry.Materials.Add(newItem);
      }

      return Geometry.Materials.First(material => material.MaterialAssignment == materialAssignment);
    }
  }
}
