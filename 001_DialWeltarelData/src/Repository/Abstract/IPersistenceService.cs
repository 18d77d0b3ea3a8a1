/*
 * Declares access to one catalogue database file: whether it is connected and which path it uses,
 * one repository per stored entity set, a product search, and calls to create or switch the file
 * and to save or discard pending changes. The entity sets are daylight products in general and by
 * kind, marketing info with its files and binaries, the product hierarchy with its files,
 * geometries, layers with materials and files, and translatable texts with their translations.
 */
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;
using Dial.Weltarel.Data.Model.Measurement;

namespace Dial.Weltarel.Data.Repository.Abstract
{
    /// <summary>
    /// One catalogue file with a repository per entity set.
    /// </summary>
    public interface IPersistenceService
    {
        bool IsConnected { get; }
        string DbFilePath { get; }

        IRepository<LanguageDependentObject> LanguageDependentObjects { get; }

        IRepository<DayLightSystem> DayLights { get; }
        IRepository<RoofSystem> Roofs { get; }
        IRepository<FacadeSystem> Facades { get; }
        IRepository<RoofLightSystem> RoofLights { get; }
        IRepository<RoofMaterialSystem> RoofMaterials { get; }
        IRepository<FilmSystem> Films { get; }
        IRepository<PrismaticGlassSystem> PrismaticGlasses { get; }
        IRepository<CurtainSystem> Curtains { get; }
        IRepository<LamellarSystem> Lamellars { get; }

        IRepository<MarketingInfo> MarketingInfos { get; }
        IRepository<MarketingInfoFile> MarketingInfoFiles { get; }
        IRepository<MarketingInfoBinary> MarketingInfoBinaries { get; }
        IRepository<HierarchyElement> Hierarchy { get; }
        IRepository<HierarchyFile> HierarchyFiles { get; }
        IRepository<HierarchyFileBinary> HierarchyFileBinaries { get; }

        IRepository<Geometry> Geometries { get; }
        IRepository<GeometryMaterial> GeometryMaterials { get; }

        IRepository<Layer> Layers { get; }
        IRepository<LayerMaterial> LayerMaterials { get; }
        IRepository<LayerFile> LayerFiles { get; }
        IRepository<LayerFileBinary> LayerFileBinaries { get; }

        IProductSearchRepository ProductSearchRepository { get; }

        IRepository<TranslatableContent> TranslatableContents { get; }
        IRepository<Translation> Translations { get; }

        /// <summary>
        /// The Catalog example calls CreateDb with the very path it opened when IsConnected is
        /// false; in the tests a created file is connected and holds one root hierarchy element.
        /// </summary>
        void CreateDb(string newDbFilePath, bool updateModel);
        void ChangeDb(string newDbFilePath, bool updateModel);
        void SaveChanges();
        void DiscardChanges();
    }
}
