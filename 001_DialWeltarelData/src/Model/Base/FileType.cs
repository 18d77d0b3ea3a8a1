namespace Dial.Weltarel.Data.Model.Base
{
    /// <summary>
    /// Kind of a stored file. Shape and Load are the kinds of a measurement layer file.
    /// </summary>
    public enum FileType
    {
        Image,
        ApplicationImage,
        MetricImage,
        Pdf,
        Shape,
        Load,
        ShapeAndLoad
    }
}
