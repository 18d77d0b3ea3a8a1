/*
 * Extends DayLightSystem with one optional nullable value, MeanSproutFactor, and holds no logic.
 */
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Properties;

namespace Dial.Weltarel.Data.Model.Article.Base
{
    public class RoofSystem : DayLightSystem
    {
        public virtual double? MeanSproutFactor { get; set; }
    }
}
