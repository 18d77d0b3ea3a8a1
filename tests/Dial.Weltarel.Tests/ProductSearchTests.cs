/*
 * Tests the ProductSearchRepository queries against one fixed catalogue built by Fill. The queries
 * list all products or one type, match text, and restrict results to a hierarchy element together
 * with the elements below it. Fill writes through Service, and every test reads through a service
 * from Reopen, so results come from the store. The two fields keep the Facades and Roofs elements
 * from Fill so that tests can find them again by Id.
 */
using System.Linq;
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Marketing;
using Xunit;

namespace Dial.Weltarel.Tests
{
    /// <summary>
    /// Root → Facades (curtain, lamella) → Films (film); root → Roofs (dome); a prism under no element.
    /// </summary>
    public class ProductSearchTests : CatalogTest
    {
        private HierarchyElement _facades;
        private HierarchyElement _roofs;

        /// <summary>
        /// Needs exactly one element without a parent as the root, or Single throws. Products are
        /// added in a different order than search returns them, so the ordering test shows sorting
        /// rather than insertion order.
        /// </summary>
        private void Fill()
        {
            var root = Service.Hierarchy.GetAll().Single(h => h.Parent == null);
            _facades = AddElement(root, "Facades");
            var films = AddElement(_facades, "Films");
            _roofs = AddElement(root, "Roofs");
            Add(Service.Films, Products.New<FilmSystem>("Clear Film"), films);
            Add(Service.Curtains, Products.New<CurtainSystem>("Blackout Curtain"), _facades);
            Add(Service.Lamellars, Products.New<LamellarSystem>("Sun Lamella"), _facades);
            Add(Service.RoofLights, Products.New<RoofLightSystem>("Dome"), _roofs);
            Add(Service.PrismaticGlasses, Products.New<PrismaticGlassSystem>("Prism"), null);
        }

        /// <summary>
        /// The child is linked to its parent before it is stored, so the stored element carries
        /// that parent.
        /// </summary>
        private HierarchyElement AddElement(HierarchyElement parent, string name)
        {
            var element = new HierarchyElement(name, name + " products");
            parent.AddChild(element);
            Service.Hierarchy.Add(element);
            return element;
        }

        /// <summary>
        /// The element is set before Add so it is stored with the product. A null element leaves
        /// the product outside the hierarchy, as with the prism.
        /// </summary>
        private static void Add<T>(Data.Repository.Abstract.IRepository<T> repository, T product, HierarchyElement element) where T : DayLightSystem
        {
            product.Hierarchy = element;
            repository.Add(product);
        }

        private static string[] Names(System.Collections.Generic.IEnumerable<DayLightSystem> products)
        {
            return products.Select(p => p.ToString()).ToArray();
        }

        [CatalogFact]
        public void GetAllAndGetAllOfTypeAreOrderedByProductType()
        {
            Fill();
            var search = Reopen().ProductSearchRepository;

            // The order follows product type, not the order in which Fill added them: lamella,
            // curtain, film, glass, roof light.
            Assert.Equal(new[] { "Sun Lamella", "Blackout Curtain", "Clear Film", "Prism", "Dome" }, Names(search.GetAll()));
            Assert.Equal(new[] { "Blackout Curtain" }, Names(search.GetAllOfType(ProductType.Curtain)));
            Assert.Empty(search.GetAllOfType(ProductType.RoofMaterial));
        }

        [CatalogFact]
        public void TextSearchesMatchAnyTextIgnoringCase()
        {
            Fill();
            var service = Reopen();
            var search = service.ProductSearchRepository;
            var dome = service.RoofLights.GetAll().Single();

            // The two searches match the name "Clear Film" and the description "About Blackout
            // Curtain", each written in a different case.
            Assert.Equal(new[] { "Blackout Curtain", "Clear Film" }, Names(search.GetAllWithText("CLEAR FILM").Concat(search.GetAllWithText("about blackout"))).OrderBy(n => n));
            // Every description starts with "About", so all five products match, in the same type
            // order as GetAll.
            Assert.Equal(new[] { "Sun Lamella", "Blackout Curtain", "Clear Film", "Prism", "Dome" }, Names(search.GetAllWithText("ABOUT")));
            Assert.Empty(search.GetAllWithText("nothing like it"));
            // Article numbers are searched too: "No dome" matches the dome's "No Dome".
            Assert.Equal(new[] { dome.Id }, search.GetAllArticleIdsWithText("No dome"));
        }

        [CatalogFact]
        public void HierarchySearchesTakeTheElementAndItsChildren()
        {
            Fill();
            var service = Reopen();
            var search = service.ProductSearchRepository;
            var facades = service.Hierarchy.FindById(_facades.Id);

            // Clear Film sits under Films, which is a child of Facades, so it is included.
            Assert.Equal(new[] { "Sun Lamella", "Blackout Curtain", "Clear Film" }, Names(search.GetAllForHierarchy(facades)));
            Assert.Equal(search.GetAllForHierarchy(facades).Select(p => p.Id), search.GetArticleIdsOfHierarchy(_facades.Id));
            Assert.Equal(new[] { "Dome" }, Names(search.GetAllForHierarchy(service.Hierarchy.FindById(_roofs.Id))));
            // Worked case: "R" occurs in "Clear Film" and "Blackout Curtain". It occurs in none of
            // the lamella's texts (name, article number, description or its language 1031 name),
            // so the lamella drops out.
            Assert.Equal(new[] { "Blackout Curtain", "Clear Film" }, Names(search.GetAllWithTextForHierarchy("R", facades)));
            // The dome's texts match, but the dome sits under Roofs.
            Assert.Empty(search.GetAllWithTextForHierarchy("dome", facades));
        }

        [CatalogFact]
        public void GetConcreteProductTypeReturnsTheStoredProductAsItsType()
        {
            Fill();
            var filmId = Service.Films.GetAll().Single().Id;

            // Only the Id is set on the FacadeSystem, and the result is the stored film as its
            // concrete type.
            var product = Reopen().ProductSearchRepository.GetConcreteProductType(new FacadeSystem { Id = filmId });

            Assert.IsAssignableFrom<FilmSystem>(product);
            Assert.Equal("Clear Film", product.ToString());
        }
    }
}
