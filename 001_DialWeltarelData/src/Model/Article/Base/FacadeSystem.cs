/*
 * Adds no members of its own and serves as the base class that RoofMaterialSystem derives from.
 */
using Dial.Weltarel.Data.Model.Body;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Model.Marketing;

namespace Dial.Weltarel.Data.Model.Article.Base
{
    public class FacadeSystem : DayLightSystem
    {
    }
}
