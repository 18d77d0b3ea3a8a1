/*
 * Checks how the product repositories store, share, update and delete whole products built by
 * Products.New. Each test writes through Service, then reads back through a second service from
 * Reopen, so the assertions see what reached the store. Sharing is the common thread. Equal file
 * contents and equal texts of the same type are stored once with several owners. Deleting or
 * replacing something removes only the rows that nothing else still uses.
 */
using System.Linq;
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;
using Xunit;

namespace Dial.Weltarel.Tests
{
    public class ProductRepositoryTests : CatalogTest
    {
        [CatalogFact]
        public void EachProductTypeIsStoredWithItsTextsFilesMaterialsAndLayers()
        {
            Service.Films.Add(Products.New<FilmSystem>("Film"));
            Service.PrismaticGlasses.Add(Products.New<PrismaticGlassSystem>("Glass"));
            Service.RoofMaterials.Add(Products.New<RoofMaterialSystem>("Roofing"));
            Service.Curtains.Add(Products.New<CurtainSystem>("Curtain"));
            Service.Lamellars.Add(Products.New<LamellarSystem>("Lamella"));
            Service.RoofLights.Add(Products.New<RoofLightSystem>("Dome"));

            var stored = Reopen();
            // Six products are stored in all. Five of them count as facades and the roof light
            // alone is listed under Roofs, so one row can be read through its own type and through
            // every base type.
            Assert.Equal(6, stored.DayLights.GetAll().Count());
            Assert.Equal(5, stored.Facades.GetAll().Count());
            Assert.Equal("Dome", stored.Roofs.GetAll().Single().ToString());

            var film = stored.Films.GetAll().Single();
            Assert.Equal("No Film", film.MarketingInfo.DefaultArticleNumber);
            Assert.Equal("About Film", film.MarketingInfo.DefaultDescriptionText);
            // Products.New set the name for language 1031 to the product name plus " de".
            Assert.Equal("Film de", film.MarketingInfo.GetLdi(1031, TranslationType.Name));
            Assert.Equal("RAL 9010", film.Material.DefaultName);
            Assert.Equal(MaterialType.Transparent, film.Material.MaterialType);
            Assert.Equal(1000, film.Geometry.MaxX);
            // The file content is compared as decoded UTF-8 text.
            Assert.Equal("sheet of Film", System.Text.Encoding.UTF8.GetString(film.MarketingInfo.Files.Single(f => f.FileType == FileType.Pdf).Content));
            // Layers are sorted by Position because the stored order is not asserted. Position 0
            // is the material layer and 1 is the measurement layer with its file.
            var layers = film.Layers.OrderBy(l => l.Position).ToList();
            Assert.Equal("RAL 9010", layers[0].DefaultName);
            Assert.Equal(Products.Bytes("shape of Film"), layers[1].MeasurementData.Content);
            // Each type's own material, set by its Init call in Products.New, must come back as
            // well.
            Assert.Equal(MaterialType.Plastic, stored.RoofLights.GetAll().Single().CurbMaterial.MaterialType);
            Assert.NotNull(stored.Lamellars.GetAll().Single().TopMaterial);
            Assert.NotNull(stored.Curtains.GetAll().Single().InnerMaterial);
        }

        [CatalogFact]
        public void AddSharesEqualFilesAndTexts()
        {
            var first = Products.New<FilmSystem>("Film");
            first.MarketingInfo.Files.Add(Products.File("copy.pdf", FileType.Pdf, "sheet of Film"));
            Service.Films.Add(first);
            var second = Products.New<CurtainSystem>("Curtain");
            second.MarketingInfo.DefaultDescriptionText = "About Film";
            second.MarketingInfo.Files.Add(Products.File("other.pdf", FileType.Pdf, "sheet of Film"));
            Service.Curtains.Add(second);
            var lamella = Products.New<LamellarSystem>("Lamella");
            lamella.TopMaterial.SetLdi("RAL 9010", TranslationType.Description);
            lamella.Geometry.Materials.Add(new GeometryMaterial().WithDefaultValues(MaterialAssignment.LamellaBottom, MaterialType.Metal));
            Service.Lamellars.Add(lamella);

            var stored = Reopen();
            // Worked number: eight marketing files are added (two per product, plus copy.pdf and
            // other.pdf), but both extras hold "sheet of Film". That equals the film's own sheet,
            // so only six distinct binaries are stored.
            Assert.Equal(6, stored.MarketingInfoBinaries.GetAll().Count());
            // The film's description and the curtain's description are equal, so one text row with
            // two owners is expected.
            Assert.Equal(2, stored.TranslatableContents.GetAll().Single(t => t.Content == "About Film").Parents.Count);
            // Equal texts of another type stay apart.
            var top = stored.Lamellars.GetAll().Single().TopMaterial;
            Assert.Equal("RAL 9010", top.DefaultName);
            Assert.Equal("RAL 9010", top.GetLdi(TranslationType.Description));
        }

        [CatalogFact]
        public void UpdateSavesChangesAndRemovesWhatTheyReplaced()
        {
            Service.Films.Add(Products.New<FilmSystem>("Film"));
            var film = Service.Films.GetAll().Single();
            var sheet = film.MarketingInfo.Files.Single(f => f.FileType == FileType.Pdf);

            film.MarketingInfo.DefaultDescriptionText = "New text";
            // The binary is replaced rather than edited, which leaves the old one with no owner.
            sheet.BinaryData = new MarketingInfoBinary(Products.Bytes("new sheet"));
            Service.Films.Update(film);

            var stored = Reopen();
            var storedFilm = stored.Films.GetAll().Single();
            Assert.Equal("New text", storedFilm.MarketingInfo.DefaultDescriptionText);
            Assert.Equal(Products.Bytes("new sheet"), storedFilm.MarketingInfo.Files.Single(f => f.FileType == FileType.Pdf).Content);
            // Both the replaced description and the replaced binary must be gone. The binary is
            // found by its MD5 hash, which a new MarketingInfoBinary built from the same bytes
            // carries.
            Assert.DoesNotContain(stored.TranslatableContents.GetAll(), t => t.Content == "About Film");
            Assert.DoesNotContain(stored.MarketingInfoBinaries.GetAll(), b => b.Content != null && b.Md5Hash == new MarketingInfoBinary(Products.Bytes("sheet of Film")).Md5Hash);
        }

        [CatalogFact]
        public void AFailedDeleteKeepsTheProductAndIsNotRetried()
        {
            Service.Films.Add(Products.New<FilmSystem>("Film"));
            var film = Service.Films.GetAll().Single();
            // Another service removes one of its files: this service's delete finds a row gone and fails.
            var other = Reopen();
            other.MarketingInfoFiles.Delete(other.MarketingInfoFiles.GetAll().First());

            // The delete must throw and leave the film stored.
            Assert.ThrowsAny<System.Exception>(() => Service.Films.Delete(film));
            // This Add succeeds, and the film survives it, only if nothing from the failed delete
            // was kept for the next save.
            Service.Films.Add(Products.New<FilmSystem>("Next"));

            var stored = Reopen().Films.GetAll();
            Assert.Equal(new[] { "Film", "Next" }, stored.Select(f => f.ToString()).OrderBy(n => n));
            // The film still has both layers, so the failed delete removed none of its parts.
            Assert.Equal(2, stored.Single(f => f.ToString() == "Film").Layers.Count);
        }

        [CatalogFact]
        public void DeleteRemovesTheProductWithEverythingOnlyItUsed()
        {
            var kept = Products.New<CurtainSystem>("Curtain");
            kept.MarketingInfo.Files.Add(Products.File("shared.pdf", FileType.Pdf, "sheet of Film"));
            Service.Curtains.Add(kept);
            Service.Films.Add(Products.New<FilmSystem>("Film"));
            Service.Films.Add(Products.New<FilmSystem>("Other"));
            var dome = Products.New<RoofLightSystem>("Dome");
            dome.MarketingInfo.Files.Add(Products.File("brochure.pdf", FileType.Pdf, "sheet of Film"));
            Service.RoofLights.Add(dome);
            // Worked number: the curtain stores 3 binaries, with "sheet of Film" among them. Film
            // adds only its photo, because its sheet is shared. Other adds 2. Dome adds 2, and its
            // brochure reuses "sheet of Film". That makes 8.
            Assert.Equal(8, Service.MarketingInfoBinaries.GetAll().Count());

            // Products are deleted three ways: through the type's repository, after a lookup by
            // DefaultArticleName, and through DeleteRange on the base DayLights repository for the
            // films that remain.
            Service.RoofLights.Delete(dome);

            Service.Films.Delete(Service.Films.GetAll().Single(f => f.MarketingInfo.DefaultArticleName == "Film"));
            Service.DayLights.DeleteRange(Service.Films.GetAll().ToList());

            var stored = Reopen();
            // Only the curtain's parts are left: two layers, one measurement file with its binary,
            // one layer material, one geometry and one marketing info.
            Assert.Equal("Curtain", stored.DayLights.GetAll().Single().ToString());
            Assert.Equal(2, stored.Layers.GetAll().Count());
            Assert.Single(stored.LayerFiles.GetAll());
            Assert.Single(stored.LayerFileBinaries.GetAll());
            Assert.Single(stored.LayerMaterials.GetAll());
            Assert.Single(stored.Geometries.GetAll());
            Assert.Single(stored.MarketingInfos.GetAll());
            // The curtain keeps three files and three binaries. "sheet of Film" survives because
            // the curtain still uses it, even though both film sheets and the brochure are gone.
            Assert.Equal(3, stored.MarketingInfoFiles.GetAll().Count());
            Assert.Equal(3, stored.MarketingInfoBinaries.GetAll().Count());
            // No text of a deleted product remains, while "RAL 9010", which the curtain also uses,
            // stays.
            Assert.DoesNotContain(stored.TranslatableContents.GetAll(), t => t.Content.Contains("Film") || t.Content.Contains("Other") || t.Content.Contains("Dome"));
            Assert.Contains(stored.TranslatableContents.GetAll(), t => t.Content == "RAL 9010");
        }
    }
}
