namespace Dial.Weltarel.Data.Model.Base
{
    /// <summary>
    /// Only Transparent lets light through; every other type turns alpha off.
    /// </summary>
    public enum MaterialType
    {
        Transparent,
        Plastic,
        Metal,
        Opaque
    }
}
