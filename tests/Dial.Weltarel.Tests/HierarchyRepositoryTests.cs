/*
 * Database tests of the hierarchy repository through the inherited Service. Added elements keep
 * their texts, files and parent, and equal file contents and equal texts are stored once. Updates
 * drop the rows they replaced, and deletes remove only what no other element uses. A delete the
 * database refuses leaves the element in place and is not sent again by a later add on the same
 * service.
 */
using System.Linq;
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Base;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;
using Xunit;

namespace Dial.Weltarel.Tests
{
    public class HierarchyRepositoryTests : CatalogTest
    {
        /// <summary>
        /// Creates an element with description About plus the name and one image file per given
        /// content, then attaches it to the stored root and adds it through the repository.
        /// </summary>
        private HierarchyElement AddElement(string name, params string[] fileContents)
        {
            var root = Service.Hierarchy.GetAll().Single(h => h.Parent == null);
            var element = new HierarchyElement(name, "About " + name);
            foreach (var content in fileContents)
                element.Files.Add(new HierarchyFile { Name = content + ".png", FileType = FileType.Image, Content = Products.Bytes(content) });
            root.AddChild(element);
            Service.Hierarchy.Add(element);
            return element;
        }

        [CatalogFact]
        public void AddStoresTextsAndFilesSharingEqualOnes()
        {
            // Films has two files with the same content, and the second element reuses both the
            // icon content and the root's name, so one binary row and one Name text must serve
            // them all.
            AddElement("Films", "icon", "icon");
            AddElement("Product Hierarchy", "icon");

            var stored = Reopen();
            var films = stored.Hierarchy.GetAll().Single(h => h.DefaultName == "Films");
            Assert.Equal("About Films", films.DefaultDescription);
            Assert.Equal("Product Hierarchy", films.Parent.DefaultName);
            Assert.All(films.Files, f => Assert.Equal(Products.Bytes("icon"), f.Content));
            Assert.Single(stored.HierarchyFileBinaries.GetAll());
            Assert.Single(stored.TranslatableContents.GetAll(), t => t.Content == "Product Hierarchy" && t.Type == TranslationType.Name);
        }

        [CatalogFact]
        public void ProductsOfAnElementAreFoundUnderItAfterReopening()
        {
            var films = AddElement("Films");
            var film = Products.New<FilmSystem>("Film");
            film.Hierarchy = films;
            Service.Films.Add(film);

            var stored = Reopen().Hierarchy.GetAll().Single(h => h.DefaultName == "Films");
            Assert.Equal("Film", stored.DayLightSystems.Single().ToString());
            // The top parent of Films is the root, and the root's subtree holds only this one
            // product.
            Assert.Equal("Film", stored.GetTopParent().GetCurrentAndChildArticle().Single().ToString());
        }

        [CatalogFact]
        public void UpdateSavesChangesAndRemovesWhatTheyReplaced()
        {
            var films = AddElement("Films", "old icon");

            films.DefaultName = "Window films";
            // The binary is replaced by a new object rather than changed, and the name differs
            // from the stored one; after Update neither the old binary nor the Films text may
            // remain.
            films.Files.Single().BinaryData = new HierarchyFileBinary(Products.Bytes("new icon"));
            Service.Hierarchy.Update(films);

            var stored = Reopen();
            var element = stored.Hierarchy.FindById(films.Id);
            Assert.Equal("Window films", element.DefaultName);
            Assert.Equal(Products.Bytes("new icon"), element.Files.Single().Content);
            Assert.Single(stored.HierarchyFileBinaries.GetAll());
            Assert.DoesNotContain(stored.TranslatableContents.GetAll(), t => t.Content == "Films");
        }

        [CatalogFact]
        public void DeleteRemovesTheElementWithWhatOnlyItUsed()
        {
            AddElement("Roofs", "icon");
            // Roofs and Films share the icon content and only Films has film icon, so deleting
            // Films must keep one file and the shared binary and drop its own texts and binary.
            var films = AddElement("Films", "icon", "film icon");

            Service.Hierarchy.Delete(films);

            var stored = Reopen();
            Assert.Equal(new[] { "Product Hierarchy", "Roofs" }, stored.Hierarchy.GetAll().Select(h => h.DefaultName).OrderBy(n => n));
            Assert.Single(stored.HierarchyFiles.GetAll());
            Assert.Equal(Products.Bytes("icon"), stored.HierarchyFileBinaries.GetAll().Single().Content);
            Assert.DoesNotContain(stored.TranslatableContents.GetAll(), t => t.Content.Contains("Films"));
        }

        [CatalogFact]
        public void AFailedDeleteKeepsTheElementAndIsNotRetried()
        {
            var films = AddElement("Films", "icon");
            var film = Products.New<FilmSystem>("Film");
            film.Hierarchy = films;
            Service.Films.Add(film);

            // A service that has not loaded the product: the database refuses the delete.
            var catalog = Reopen();
            Assert.ThrowsAny<System.Exception>(() => catalog.Hierarchy.Delete(catalog.Hierarchy.FindById(films.Id)));
            // This add saves again on the same service; the failed delete must not go through with
            // it.
            catalog.TranslatableContents.Add(new TranslatableContent { Content = "Next", Type = TranslationType.Name });

            var stored = Reopen().Hierarchy.GetAll().Single(h => h.DefaultName == "Films");
            Assert.Equal(Products.Bytes("icon"), stored.Files.Single().Content);
            Assert.Single(stored.DayLightSystems);
        }
    }
}
