/*
 * Adds two optional curb values to RoofSystem and manages one curb material in Geometry.Materials
 * under CurbAll. CurbMaterial returns null until InitCurbMaterial creates it. The default created
 * here is plastic, where the facade systems create transparent ones.
 */
using System.Linq;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Properties;

namespace Dial.Weltarel.Data.Model.Article
{
  public class RoofLightSystem : RoofSystem
  {
    public virtual double? CurbAttachHeight { get; set; }
    public virtual double? CurbTiltAngle { get; set; }

    public GeometryMaterial CurbMaterial
    {
      get { return Geometry.Materials.FirstOrDefault(m => m.MaterialAssignment == MaterialAssignment.CurbAll); }
    }

    public GeometryMaterial InitCurbMaterial()
    {
      return InitMaterial(MaterialAssignment.CurbAll);
    }

    /// <summary>
    /// Only adds a default when no entry carries this assignment, then returns whichever entry
    /// matches, so calling it twice gives the same material.
    /// </summary>
    private GeometryMaterial InitMaterial(MaterialAssignment materialAssignment)
    {
      if (Geometry.Materials.All(material => material.MaterialAssignment != materialAssignment))
      {
        var newItem = new GeometryMaterial().WithDefaultValues(materialAssignment, MaterialType.Plastic);
        Geometry.Materials.Add(newItem);
      }

      return Geometry.Materials.First(material => material.MaterialAssignment == materialAssignment);
    }
  }
}
