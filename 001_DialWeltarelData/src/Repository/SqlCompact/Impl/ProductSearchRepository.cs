using System.Collections.Generic;
using System.Linq;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Marketing;
using Dial.Weltarel.Data.Repository.Abstract;
using Dial.Weltarel.Data.Repository.SqlCompact.Base;

namespace Dial.Weltarel.Data.Repository.SqlCompact.Impl
{
    /// <summary>
    /// Product searches over the persistence service; lists of products are ordered by product type.
    /// </summary>
    public class ProductSearchRepository : IProductSearchRepository
    {
        private readonly SqlCompactPersistenceService _persistenceService;

        /// <summary>
        /// Constructor that creates a product search repository based on an instance of the persistence service.
        /// </summary>
        /// <param name="persistenceService">The persistence service the repository is based on.</param>
        public ProductSearchRepository(SqlCompactPersistenceService persistenceService)
        {
            _persistenceService = persistenceService;
        }

        public IEnumerable<int> GetArticleIdsOfHierarchy(int hierarchyId)
            => GetAllForHierarchy(_persistenceService.Hierarchy.FindById(hierarchyId)).Select(dls => dls.Id);

        public IEnumerable<int> GetAllArticleIdsWithText(string text)
            => GetAllWithText(text).Select(dls => dls.Id);

        public DayLightSystem GetConcreteProductType(DayLightSystem dayLightSystem)
            => _persistenceService.DayLights.FindById(dayLightSystem.Id);

        /// <summary>
        /// Returns all product of the table
        /// </summary>
        /// <returns>All day light system in the data.</returns>
        public IEnumerable<DayLightSystem> GetAll()
            => _persistenceService.DayLights.GetAll().OrderBy(dls => dls.ProductType);

        public IEnumerable<DayLightSystem> GetAllOfType(ProductType productType)
            => GetAll().Where(dls => dls.ProductType == productType);

        /// <summary>
        /// The products of the element and of the elements below it.
        /// </summary>
        public IEnumerable<DayLightSystem> GetAllForHierarchy(HierarchyElement hierarchyElement)
            => hierarchyElement.GetCurrentAndChildArticle().OrderBy(dls => dls.ProductType);

        /// <summary>
        /// Case-insensitive match against any non-null language-dependent marketing text; products
        /// without a match, or whose marketing info has no such entries, are left out. A null text
        /// throws when the query runs.
        /// </summary>
        public IEnumerable<DayLightSystem> GetAllWithText(string text)
        {
            // Stays a query, so filtering runs in the database when the result is enumerated, not
            // here. ProductType is not mapped, so sorting follows in memory.
            var potentialArticles = _persistenceService.DayLights.QueryAll();

            var containingArticles = from dayLightSystem in potentialArticles
                                     where dayLightSystem.MarketingInfo.LangDependentInfos.Any(tc => tc.Content != null && tc.Content.ToLower().Contains(text.ToLower()))
                                     select dayLightSystem;
            return containingArticles.AsEnumerable().OrderBy(dls => dls.ProductType);
        }

        /// <summary>
        /// Same match as GetAllWithText, but over the articles of the given hierarchy element and
        /// its children, evaluated in memory rather than in the database.
        /// </summary>
        public IEnumerable<DayLightSystem> GetAllWithTextForHierarchy(string text, HierarchyElement hierarchy)
        {
            var articles = hierarchy.GetCurrentAndChildArticle();

            var containingArticles = from dayLightSystem in articles
                                     where dayLightSystem.MarketingInfo.LangDependentInfos.Select(ldi => ldi.Content).Any(content => content != null && content.ToLower().Contains(text.ToLower()))
                                     orderby dayLightSystem.ProductType
                                     select dayLightSystem;
            return containingArticles;
        }
    }
}
