namespace Dial.Weltarel.Data.Model.Base
{
    /// <summary>
    /// The part of a system that a material covers.
    /// </summary>
    public enum MaterialAssignment
    {
        GeometryAll,
        GeometryInside,
        GeometryOutside,
        CurbAll,
        LamellaTop,
        LamellaBottom
    }
}
