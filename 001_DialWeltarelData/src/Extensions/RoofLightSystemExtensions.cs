/*
 * Works out a roof light's curb-top sizes from the geometry's MaxX, the curb tilt angle and the
 * curb attach height, reading a missing angle, height or MaxX as zero. The outer width is narrowed
 * by the curb's slope on both sides. Each inner size then subtracts the wall offset from
 * GetCurbInnerContourOffset twice, once for each side.
 */
using Dial.Weltarel.Data.Model;
using Dial.Weltarel.Data.Model.Article;

namespace Dial.Weltarel.Data.Extensions
{
    public static class RoofLightSystemExtensions
    {
        public static double GetCurbTopWidth(this RoofLightSystem roofLight)
        {
            var curbTiltAngle = roofLight.CurbTiltAngle ?? 0;
            var curbAttachHeight = roofLight.CurbAttachHeight ?? 0;
            var maxWidth = roofLight.Geometry.MaxX ?? 0;

            //opening angle [pitch and base are switched, we use the adjacent side]
            var widthTilt = maxWidth - (curbAttachHeight)/(System.Math.Tan(curbTiltAngle))*2;

            return widthTilt;
        }

        public static double GetCurbTopInnerLength(this RoofLightSystem roofLight, double curbTopLength)
        {
            return curbTopLength - 2 * roofLight.GetCurbInnerContourOffset();
        }

        public static double GetCurbTopInnerWidth(this RoofLightSystem roofLight)
        {
            return roofLight.GetCurbTopWidth() - 2 * roofLight.GetCurbInnerContourOffset();
        }

        public static double GetCurbInnerContourOffset(this RoofLightSystem roofLight)
        {
            var curbTiltAngle = roofLight.CurbTiltAngle ?? 0;
            var curbAttachHeight = roofLight.CurbAttachHeight;

            // A tilted wall's horizontal thickness is the curb thickness divided by the sine of
            // the tilt. For example, 25 at π/4 gives about 35.4, so the inner width above becomes
            // about 800 - 70.7.
            if (curbAttachHeight != 0)
            {
                return DxConstants.RoofLightCurbThickness/System.Math.Sin(curbTiltAngle);
            }
            return DxConstants.RoofLightCurbThickness;
        }
    }
}
