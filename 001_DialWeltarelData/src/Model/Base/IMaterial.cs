namespace Dial.Weltarel.Data.Model.Base
{
    /// <summary>
    /// Marks the material of a geometry or of a measurement layer.
    /// </summary>
    public interface IMaterial
    {
    }
}
