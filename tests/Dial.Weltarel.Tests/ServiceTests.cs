/*
 * Covers the catalogue service members beyond the product repositories: merging equal translation
 * texts, discarding unsaved changes, raw SQL and the generic repository members. Tests write
 * through Service and check the result through a service from Reopen.
 */
using System.Linq;
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;
using Xunit;

namespace Dial.Weltarel.Tests
{
    public class ServiceTests : CatalogTest
    {
        [CatalogFact]
        public void MergeTranslationsJoinsEqualTextsOfTwoOwners()
        {
            Service.Films.Add(Products.New<FilmSystem>("Dome"));
            var twin = Products.New<FilmSystem>("Twin");
            Service.Films.Add(twin);
            // As in a catalogue written before Add shared texts: the second owner's name is an equal row of its own.
            var twinName = twin.MarketingInfo.LangDependentInfos.Single(t => t.Content == "Twin").Id;
            // Inserts a second Name text "Dome". The UPDATE then points the twin's name link at
            // that row, taking the highest Id as the row just inserted.
            Service.ExecuteSqlCommand("INSERT INTO TranslatableContent (Type, Content) VALUES (@p0, @p1)", (int)TranslationType.Name, "Dome");
            Service.ExecuteSqlCommand("UPDATE TranslatableContentLanguageDependentObject SET TranslatableContent_Id = (SELECT MAX(Id) FROM TranslatableContent) " +
                                      "WHERE LanguageDependentObject_Id = @p0 AND TranslatableContent_Id = @p1", twin.MarketingInfo.Id, twinName);
            var catalog = Reopen();
            // Before the merge, the two equal texts are separate rows.
            Assert.Equal(2, catalog.TranslatableContents.GetAll().Count(t => t.Content == "Dome"));

            // The merge must fold them into one row owned by both marketing infos, so both films
            // now read "Dome".
            catalog.CultureEntityHandler.MergeTranslations();

            var stored = Reopen();
            var dome = stored.TranslatableContents.GetAll().Single(t => t.Content == "Dome");
            Assert.Equal(2, dome.Parents.Count);
            Assert.All(stored.Films.GetAll(), film => Assert.Equal("Dome", film.MarketingInfo.DefaultArticleName));
        }

        [CatalogFact]
        public void DiscardChangesReturnsEntitiesToTheirStoredState()
        {
            Service.Films.Add(Products.New<FilmSystem>("Film"));
            var film = Service.Films.GetAll().Single();
            var file = film.MarketingInfo.Files.First();
            film.Thickness = 9;
            file.Name = "changed.pdf";
            Service.DbContext.MarketingInfoFiles.Remove(file);
            Service.DbContext.TranslatableContents.Add(new TranslatableContent { Content = "Added", Type = TranslationType.Name });

            // A changed field, an edited file name, a removed file and an added text are all
            // pending at this point. After DiscardChanges, the SaveChanges that follows must write
            // none of them.
            Service.DiscardChanges();
            Service.SaveChanges();

            var stored = Reopen().Films.GetAll().Single();
            // Thickness 9 was never saved, so the stored film still has 0.
            Assert.Equal(0, stored.Thickness);
            Assert.Equal(2, stored.MarketingInfo.Files.Count);
            Assert.DoesNotContain(stored.MarketingInfo.Files, f => f.Name == "changed.pdf");
            Assert.DoesNotContain(Reopen().TranslatableContents.GetAll(), t => t.Content == "Added");
        }

        [CatalogFact]
        public void SqlAndTheStandardRepositoryMembers()
        {
            var text = Service.TranslatableContents.Create();
            text.Content = "Created";
            Service.TranslatableContents.Add(text);

            // A fresh catalogue holds exactly one hierarchy element, which is its root.
            Assert.Equal(1, Service.SqlQuery<int>("SELECT COUNT(*) FROM HierarchyElement").Single());
            Assert.Equal(1, Service.SqlQuery(typeof(int), "SELECT COUNT(*) FROM TranslatableContent WHERE Content = @p0", "Created").Cast<int>().Single());
            // ExecuteSqlCommand returns the number of rows it changed.
            Assert.Equal(1, Service.ExecuteSqlCommand("UPDATE TranslatableContent SET Content = @p0 WHERE Content = @p1", "Renamed", "Created"));
            Assert.Equal("Renamed", Reopen().TranslatableContents.FindById(text.Id).Content);
            Assert.Equal("Renamed", Reopen().TranslatableContents.QueryAll().Single(t => t.Id == text.Id).Content);
            // An unknown Id gives null rather than an exception.
            Assert.Null(Service.TranslatableContents.FindById(999));
        }
    }
}
