namespace Dial.Weltarel.Data.Model.Article.Base
{
    /// <summary>
    /// Concrete kind of a daylight system; product lists are ordered by it.
    /// </summary>
    public enum ProductType
    {
        Lamellar,
        Curtain,
        Film,
        PrismaticGlass,
        RoofLight,
        RoofMaterial
    }
}
