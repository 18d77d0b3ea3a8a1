/*
 * Shared thickness values for roof-light glass and curb walls; the curb value feeds the curb
 * offset math.
 */
namespace Dial.Weltarel.Data.Model
{
    public static class DxConstants
    {
        public static double RoofLightGlasThickness = 10;
        public static double RoofLightCurbThickness = 25;
    }
}
