/*
 * Declares product lookups that return either article ids or daylight systems. They are narrowed
 * by a hierarchy element or id, a product type or a search text, alone or combined, plus
 * GetConcreteProductType, which takes and returns a daylight system.
 */
using System.Collections.Generic;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Marketing;

namespace Dial.Weltarel.Data.Repository.Abstract
{
    public interface IProductSearchRepository
    {
        IEnumerable<int> GetArticleIdsOfHierarchy(int hierarchyId);
        IEnumerable<int> GetAllArticleIdsWithText(string text);
        DayLightSystem GetConcreteProductType(DayLightSystem dayLightSystem);
        IEnumerable<DayLightSystem> GetAll();
        IEnumerable<DayLightSystem> GetAllOfType(ProductType productType);
        IEnumerable<DayLightSystem> GetAllForHierarchy(HierarchyElement hierarchyElement);
        IEnumerable<DayLightSystem> GetAllWithText(string text);
        IEnumerable<DayLightSystem> GetAllWithTextForHierarchy(string text, HierarchyElement hierarchy);
    }
}
