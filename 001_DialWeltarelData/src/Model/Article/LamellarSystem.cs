using System.Linq;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Body.Shape;

namespace Dial.Weltarel.Data.Model.Article
{
  /// <summary>
  /// Facade lamellae whose top and bottom faces can each carry their own material.
  /// </summary>
  public class LamellarSystem : FacadeSystem
  {
    public GeometryMaterial TopMaterial
    {
      // Null until a LamellaTop material exists.
      get { return Geometry.Materials.FirstOrDefault(m => m.MaterialAssignment == MaterialAssignment.LamellaTop); }
    }

    public GeometryMaterial BottomMaterial
    {
      // Null until a LamellaBottom material exists.
      get { return Geometry.Materials.FirstOrDefault(m => m.MaterialAssignment == MaterialAssignment.LamellaBottom); }
    }
  }
}
