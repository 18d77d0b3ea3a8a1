/*
 * Builds the complete products that the repository and search tests store. New fills every part a
 * product can own, so each test covers texts, files, layers and materials without setting them up
 * itself. File and Bytes turn content into UTF-8 bytes, so equal strings give equal content, which
 * the sharing tests rely on.
 */
using System;
using System.Text;
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;
using Dial.Weltarel.Data.Model.Measurement;

namespace Dial.Weltarel.Tests
{
    /// <summary>
    /// A complete product as a caller builds one: texts in two languages, geometry with its material,
    /// a material layer, a measurement layer with its file and two marketing files.
    /// </summary>
    internal static class Products
    {
        public static T New<T>(string name) where T : DayLightSystem, new()
        {
            // MarketingInfo takes article number, name and description in that order, so "Film"
            // gives "No Film", "Film" and "About Film". A new Guid gives each product its own
            // InternalIdentifier.
            var product = new T
            {
                InternalIdentifier = Guid.NewGuid(),
                Geometry = new Geometry { MaxX = 1000, MaxY = 800 },
                MarketingInfo = new MarketingInfo("No " + name, name, "About " + name)
            };
            product.MarketingInfo.SetLdi(name + " de", 1031, TranslationType.Name);
            // Each product gets two marketing files whose content is named after it, such as
            // "sheet of Film". Products therefore share no binaries unless a test adds equal
            // content.
            product.MarketingInfo.Files.Add(File("sheet.pdf", FileType.Pdf, "sheet of " + name));
            product.MarketingInfo.Files.Add(File("photo.png", FileType.Image, "photo of " + name));
            product.Layers.Add(new Layer
            {
                Position = 0,
                Material = new LayerMaterial().WithDefaultValues(MaterialAssignment.GeometryAll, MaterialType.Transparent)
            });
            product.Layers.Add(new Layer
            {
                Position = 1,
                LayerGap = 12,
                MeasurementData = new LayerFile { Name = "shape.dat", FileType = FileType.Shape, Content = Bytes("shape of " + name) }
            });

            (product as FilmSystem)?.InitMaterial();
            (product as PrismaticGlassSystem)?.InitMaterial();
            (product as RoofMaterialSystem)?.InitMaterial();
            (product as CurtainSystem)?.InitMaterialInside();
            (product as RoofLightSystem)?.InitCurbMaterial();
            // A lamella gets its top material as a geometry material instead of through an Init
            // call. Each cast above runs for its own type and does nothing otherwise.
            if (product is LamellarSystem)
                product.Geometry.Materials.Add(new GeometryMaterial().WithDefaultValues(MaterialAssignment.LamellaTop, MaterialType.Metal));
            return product;
        }

        public static MarketingInfoFile File(string name, FileType fileType, string content)
        {
            return new MarketingInfoFile { Name = name, FileType = fileType, Content = Bytes(content) };
        }

        public static byte[] Bytes(string content)
        {
            return Encoding.UTF8.GetBytes(content);
        }
    }
}
