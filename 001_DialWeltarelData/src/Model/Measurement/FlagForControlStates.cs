/*
 * Exposes three fixed integer codes as read-only properties: 0 for static, 1 for dynamic and 2 for
 * prism systems.
 */
using Dial.Weltarel.Data.Model.Body;
using Dial.Weltarel.Data.Model.Measurement;

namespace Dial.Weltarel.Data.Model.Measurement
{
    public static class FlagForControlStates
    {
        public static int StaticSystem => 0;
        public static int DynamicSystem => 1;
        public static int PrismSystem => 2;
    }
}
