/*
 * Exposes a curtain's inside and outside materials from the shared Geometry.Materials set, each
 * found by its MaterialAssignment. InnerMaterial and OuterMaterial return null while no matching
 * entry exists. The Init methods first add a transparent default for that assignment, so callers
 * that need a non-null material should go through them. Geometry must be set before any of these
 * members run.
 */
using System.Linq;
using Dial.Weltarel.Data.Model.Body;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Body.Shape;

namespace Dial.Weltarel.Data.Model.Article
{
  public class CurtainSystem : FacadeSystem
  {
    public virtual FixPoint FixPoint { get; set; }

    public GeometryMaterial InnerMaterial
    {
      get { return Geometry.Materials.FirstOrDefault(m => m.MaterialAssignment == MaterialAssignment.GeometryInside); }
    }

    public GeometryMaterial OuterMaterial
    {
      get { return Geometry.Materials.FirstOrDefault(m => m.MaterialAssignment == MaterialAssignment.GeometryOutside); }
    }

    public GeometryMaterial InitMaterialInside()
    {
      return InitMaterial(MaterialAssignment.GeometryInside);
    }

    public GeometryMaterial InitMaterialOutside()
    {
      return InitMaterial(MaterialAssignment.GeometryOutside);
    }

    /// <summary>
    /// Adds a default only when no entry carries this assignment, so repeated calls return the
    /// existing material instead of adding another. First then finds either that entry or the one
    /// just added.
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
