/*
 * Unit tests of the article model without a database. They cover lazily created default materials,
 * lamella materials read by assignment, material type side effects, and per-language texts with
 * their fallbacks and replacement rules. They also cover file hashes, roof light curb geometry,
 * unit and type helpers, and names that follow the current UI culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using Dial.Weltarel.Data.Converter;
using Dial.Weltarel.Data.Extensions;
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;
using Dial.Weltarel.Data.Model.Measurement;
using Xunit;

namespace Dial.Weltarel.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// The material methods tested here place their materials in Geometry.Materials, so each
        /// system needs a geometry first.
        /// </summary>
        private static T WithGeometry<T>(T system) where T : DayLightSystem
        {
            system.Geometry = new Geometry();
            return system;
        }

        [Fact]
        public void InitMaterialAddsOneDefaultAndReturnsItAgain()
        {
            var film = WithGeometry(new FilmSystem());
            var glass = WithGeometry(new PrismaticGlassSystem());
            var roofMaterial = WithGeometry(new RoofMaterialSystem());
            var curtain = WithGeometry(new CurtainSystem());
            var roofLight = WithGeometry(new RoofLightSystem());

            Assert.Null(film.Material);
            // The first call creates the material and the second returns the same one, so the
            // geometry gets only one entry.
            Assert.Same(film.InitMaterial(), film.InitMaterial());
            Assert.Same(glass.InitMaterial(), glass.Material);
            Assert.Same(roofMaterial.InitMaterial(), roofMaterial.Material);
            // A curtain keeps separate inside and outside materials, which makes two geometry
            // entries.
            Assert.Same(curtain.InitMaterialInside(), curtain.InitMaterialInside());
            Assert.Same(curtain.InitMaterialOutside(), curtain.OuterMaterial);
            Assert.Same(roofLight.InitCurbMaterial(), roofLight.CurbMaterial);

            Assert.Single(film.Geometry.Materials);
            Assert.Equal(2, curtain.Geometry.Materials.Count);
            Assert.Equal(MaterialAssignment.GeometryInside, curtain.InnerMaterial.MaterialAssignment);
            Assert.Equal(MaterialType.Transparent, film.Material.MaterialType);
            Assert.True(film.Material.HasAlpha);
            Assert.Equal("RAL 9010", film.Material.DefaultName);
            Assert.Equal(MaterialType.Plastic, roofLight.CurbMaterial.MaterialType);
            Assert.False(roofLight.CurbMaterial.HasAlpha);
        }

        [Fact]
        public void LamellarReadsTopAndBottomMaterial()
        {
            var lamellar = WithGeometry(new LamellarSystem());
            // No lamella materials exist yet, so there is none to find.
            Assert.Null(lamellar.TopMaterial);

            // WithDefaultValues returns the material itself; the system then picks top and bottom
            // by their assignment.
            var top = new GeometryMaterial().WithDefaultValues(MaterialAssignment.LamellaTop, MaterialType.Metal);
            var bottom = new GeometryMaterial().WithDefaultValues(MaterialAssignment.LamellaBottom, MaterialType.Transparent);
            lamellar.Geometry.Materials.Add(top);
            lamellar.Geometry.Materials.Add(bottom);

            Assert.Same(top, lamellar.TopMaterial);
            Assert.Same(bottom, lamellar.BottomMaterial);
        }

        [Fact]
        public void AMaterialTypeOtherThanTransparentTurnsAlphaOffAndZeroesTransmission()
        {
            var geometryMaterial = new GeometryMaterial { MaterialType = MaterialType.Transparent, Transmission = 0.8 };
            var layerMaterial = new LayerMaterial { MaterialType = MaterialType.Transparent, Transmission = 0.8 };

            geometryMaterial.MaterialType = MaterialType.Metal;
            layerMaterial.MaterialType = MaterialType.Plastic;

            Assert.False(geometryMaterial.HasAlpha);
            Assert.Equal(0, geometryMaterial.Transmission);
            Assert.False(layerMaterial.HasAlpha);
            Assert.Equal(0, layerMaterial.Transmission);

            // Returning to Transparent gives alpha back but not the earlier 0.8 transmission,
            // which stays 0.
            layerMaterial.MaterialType = MaterialType.Transparent;
            Assert.True(layerMaterial.HasAlpha);
            Assert.Equal(0, layerMaterial.Transmission);
        }

        [Fact]
        public void SetLdiAddsAndChangesTranslationsAndGetLdiFallsBack()
        {
            var element = new HierarchyElement("Films", "All films");

            element.SetLdi("Folien", 1031, TranslationType.Name);
            // A second text for the same language and type overwrites the first translation
            // instead of adding one.
            element.SetLdi("Fensterfolien", 1031, TranslationType.Name);

            var name = element.LangDependentInfos.Single(t => t.Type == TranslationType.Name);
            Assert.Equal("Fensterfolien", name.Translations.Single().Content);
            Assert.Equal("Fensterfolien", element.GetLdi(1031, TranslationType.Name));
            // Without a translation GetLdi falls back to the default text; passing false turns
            // that off, and the element has no Number text at all, so both give null.
            Assert.Equal("All films", element.GetLdi(1031, TranslationType.Description));
            Assert.Null(element.GetLdi(1031, TranslationType.Description, false));
            Assert.Null(element.GetLdi(1031, TranslationType.Number));
            Assert.Equal("Films", element.DefaultName);
            Assert.Equal("All films", element.DefaultDescription);
            Assert.Equal("Films", element.ToString());
        }

        [Fact]
        public void ATranslationWithoutDefaultTextBecomesTheDefault()
        {
            var info = new MarketingInfo();

            // With no default name yet, the first translation also becomes the default, which then
            // serves any other language, here 1036.
            info.SetLdi("Folie", 1031, TranslationType.Name);

            Assert.Equal("Folie", info.DefaultArticleName);
            Assert.Equal("Folie", info.GetLdi(1036, TranslationType.Name));
        }

        [Fact]
        public void SettingAStoredDefaultTextReplacesItWithANewObject()
        {
            // Id 5 marks the text as already stored: setting the default puts a new object with Id
            // 0 in its place and leaves the stored one unchanged.
            var stored = new TranslatableContent { Id = 5, Type = TranslationType.Name, Content = "Old" };
            var info = new MarketingInfo();
            info.LangDependentInfos.Add(stored);

            info.DefaultArticleName = "New";

            Assert.Equal("Old", stored.Content);
            Assert.DoesNotContain(stored, info.LangDependentInfos);
            Assert.Equal(0, info.LangDependentInfos.Single().Id);
            Assert.Equal("New", info.DefaultArticleName);

            // The new object is not stored, so a further change edits it in place.
            info.DefaultArticleName = "Newer";
            Assert.Single(info.LangDependentInfos);
        }

        [Fact]
        public void LayerNamePrefersTheMeasurementFile()
        {
            var material = new LayerMaterial { DefaultName = "Glass" };
            var layer = new Layer { Material = material };
            // Without measurement data the layer takes its material's name; once a file is set,
            // the file name wins.
            Assert.Equal("Glass", layer.DefaultName);

            layer.MeasurementData = new LayerFile { Name = "shape.dat" };
            Assert.Equal("shape.dat", layer.DefaultName);
        }

        [Fact]
        public void SettingContentComputesTheLowercaseMd5()
        {
            var bytes = new byte[] { 1, 2, 3 };
            // Convert.ToHexString writes uppercase, so it is lowered to match the model's hash.
            var expected = Convert.ToHexString(MD5.HashData(bytes)).ToLower();
            IFile[] files = { new MarketingInfoFile { Content = bytes }, new HierarchyFile { Content = bytes }, new LayerFile { Content = bytes } };
            IFileBinary[] binaries = { new MarketingInfoBinary(bytes), new HierarchyFileBinary(bytes), new LayerFileBinary(bytes) };

            Assert.All(files, f => Assert.Equal(expected, f.CalculateMd5Hash()));
            Assert.All(binaries, b => Assert.Equal(expected, b.CalculateMd5Hash()));
            Assert.Equal(expected, new MarketingInfoFile { Content = bytes }.Md5Hash);
            // An empty array gives the MD5 of no bytes, while null content gives an empty string.
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", new LayerFileBinary(new byte[0]).Md5Hash);
            Assert.Equal(string.Empty, new HierarchyFileBinary(null).Md5Hash);

            var file = new LayerFile { Content = bytes };
            // Setting Content again recomputes the hash.
            file.Content = new byte[] { 4 };
            Assert.Equal(Convert.ToHexString(MD5.HashData(new byte[] { 4 })).ToLower(), file.Md5Hash);
        }

        [Fact]
        public void SettingMd5HashWithoutBinaryCreatesOne()
        {
            var marketingFile = new MarketingInfoFile { Md5Hash = "abc" };
            var hierarchyFile = new HierarchyFile { Md5Hash = "abc" };
            var layerFile = new LayerFile { Md5Hash = "abc" };

            // A file without binary data creates one to hold the hash, and no content comes with
            // it.
            Assert.Equal("abc", marketingFile.BinaryData.Md5Hash);
            Assert.Null(marketingFile.Content);
            Assert.Equal("abc", hierarchyFile.BinaryData.Md5Hash);
            Assert.Equal("abc", layerFile.BinaryData.Md5Hash);
        }

        [Fact]
        public void RoofLightCurbGeometryFollowsItsExamples()
        {
            var roofLight = WithGeometry(new RoofLightSystem { CurbAttachHeight = 100, CurbTiltAngle = Math.PI / 4 });
            roofLight.Geometry.MinX = 600;
            roofLight.Geometry.MaxX = 1000;

            // With attach height 100, tilt π/4 and x from 600 to 1000, the curb top is 800 wide,
            // compared to six decimal places.
            Assert.Equal(800, roofLight.GetCurbTopWidth(), 6);

            roofLight.CurbTiltAngle = Math.PI / 6;
            // At π/6 the offset is 50, and the inner measures are the outer ones less twice that:
            // a length of 2000 gives 1900 and the width loses 100.
            Assert.Equal(50, roofLight.GetCurbInnerContourOffset(), 6);
            Assert.Equal(1900, roofLight.GetCurbTopInnerLength(2000), 6);
            Assert.Equal(roofLight.GetCurbTopWidth() - 100, roofLight.GetCurbTopInnerWidth(), 6);

            roofLight.CurbAttachHeight = 0;
            // Height 0 still leaves an offset of 25.
            Assert.Equal(25, roofLight.GetCurbInnerContourOffset());
            roofLight.CurbAttachHeight = 100;
            // Without a tilt angle the width comes out as negative infinity instead of an error.
            roofLight.CurbTiltAngle = null;
            Assert.Equal(double.NegativeInfinity, roofLight.GetCurbTopWidth());
        }

        [Fact]
        public void DxConverterGuidAndFileTypes()
        {
            // Compared exactly, so 1234.56 gives 1.2346, not 1.23456; null gives 0.
            Assert.Equal(1.2346, DxConverter.ConvertMmToDxScale(1234.56));
            Assert.Equal(0, DxConverter.ConvertMmToDxScale((double?) null));
            Assert.False(Guid.Empty.IsSet());
            Assert.True(Guid.NewGuid().IsSet());
            // PDF is allowed for marketing info but is not an image type, and hierarchy files take
            // images only.
            Assert.Contains(FileType.Pdf, FileTypes.ForMarketingInfo);
            Assert.DoesNotContain(FileType.Pdf, FileTypes.ImageTypes);
            Assert.Equal(new[] { FileType.Image }, FileTypes.ForHierarchy);
        }

        [Fact]
        public void ProductTypeAndControlFlagFollowTheConcreteType()
        {
            Assert.Equal(ProductType.Lamellar, new LamellarSystem().ProductType);
            Assert.Equal(ProductType.Curtain, new CurtainSystem().ProductType);
            Assert.Equal(ProductType.Film, new FilmSystem().ProductType);
            Assert.Equal(ProductType.PrismaticGlass, new PrismaticGlassSystem().ProductType);
            Assert.Equal(ProductType.RoofLight, new RoofLightSystem().ProductType);
            Assert.Equal(ProductType.RoofMaterial, new RoofMaterialSystem().ProductType);
            // Assert.Throws checks the exact type, so FacadeSystem must throw a plain Exception
            // here.
            Assert.Throws<Exception>(() => new FacadeSystem().ProductType);

            // Lamellar systems count as dynamic for control, curtains as static.
            Assert.Equal(FlagForControlStates.DynamicSystem, new LamellarSystem().GetFlagForControlAlgo());
            Assert.Equal(FlagForControlStates.StaticSystem, new CurtainSystem().GetFlagForControlAlgo());
        }

        [Fact]
        public void HasLayerDataAndToStringInTheUiCulture()
        {
            var film = new FilmSystem { MarketingInfo = new MarketingInfo("F-1", "Film", "Clear") };
            film.MarketingInfo.SetLdi("Folie", 1031, TranslationType.Name);
            Assert.False(film.HasLayerData);
            film.Layers.Add(new Layer());
            Assert.True(film.HasLayerData);

            // The UI culture belongs to the thread the tests run on, so it is saved here and
            // restored in finally.
            var culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                // Under de-DE the name set for 1031 is shown; fr-FR has no translation and falls
                // back to the default Film.
                Assert.Equal("Folie", film.ToString());
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
                Assert.Equal("Film", film.ToString());
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
