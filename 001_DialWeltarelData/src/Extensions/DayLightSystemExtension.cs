/*
 * Picks the flag for the control algorithm from the daylight system's runtime type: a
 * LamellarSystem gets the dynamic flag, and any other system gets the static flag.
 */
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Measurement;

namespace Dial.Weltarel.Data.Extensions
{
    public static class DayLightSystemExtension
    {
        public static int GetFlagForControlAlgo(this DayLightSystem dayLightSystem)
        {
            return dayLightSystem is LamellarSystem ? FlagForControlStates.DynamicSystem : FlagForControlStates.StaticSystem;
        }
    }
}
