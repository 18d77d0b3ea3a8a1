/*
 * Names the two outline shapes a geometry can have: rectangle or circle.
 */
namespace Dial.Weltarel.Data.Model.Body.Shape
{
    public enum GeometryType
    {
        Rectangle,
        Circle
    }
}
