/*
 * Models a daylight system article: identity, geometry, marketing and hierarchy links, a set of
 * measurement layers and a mounting place. ProductType derives a category from the runtime
 * subclass, and ToString builds a display name from MarketingInfo in the current UI culture. The
 * parameterless constructor must run first, because it creates the Layers set that HasLayerData
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Body;
using Dial.Weltarel.Data.Model.Body.Shape;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;
using Dial.Weltarel.Data.Model.Measurement;

namespace Dial.Weltarel.Data.Model.Article.Base
{
    public class DayLightSystem
    {
        public virtual int Id { get; set; }

        /// <summary> 
        /// Identifier without any semantic meaning set from our side
        /// </summary>
        public virtual Guid InternalIdentifier { get; set; }

        public virtual Geometry Geometry { get; set; }

        // navigation
        public virtual MarketingInfo MarketingInfo { get; set; }
        public virtual HierarchyElement Hierarchy { get; set; }
        public virtual int? HierarchyId { get; set; }
        // end navigation

        public virtual ISet<Layer> Layers { get; set; }
        public virtual MountingPlace MountingPlace { get; set; }

        /// <summary>
        /// The type checks run in a fixed order and the first match wins, so a class deriving from,
        /// say, LamellarSystem reports Lamellar.
        /// </summary>
        public virtual ProductType ProductType
        {
            get
            {
                if (this is LamellarSystem)
                    return Base.ProductType.Lamellar;
                if (this is CurtainSystem)
                    return Base.ProductType.Curtain;
                if (this is FilmSystem)
                    return Base.ProductType.Film;
                if (this is PrismaticGlassSystem)
                    return Base.ProductType.PrismaticGlass;
                if (this is RoofLightSystem)
                    return Base.ProductType.RoofLight;
                if (this is RoofMaterialSystem)
                    return Base.ProductType.RoofMaterial;
                
                // Reached for any runtime type that derives from none of the six classes tested
                // above, including a DayLightSystem created directly.
                throw new Exception("Unknown concrete Type");
            }
        }

        /// <summary>
        /// Needs Layers to be non-null. A fresh instance holds the empty set made by the
        /// constructor, so it reports false.
        /// </summary>
        public virtual bool HasLayerData => Layers.Count > 0;

        /// <summary>
        /// Starts Layers as an empty HashSet so that callers can add layers and read HasLayerData
        /// without a null check.
        /// </summary>
        public DayLightSystem()
        {
            Layers = new HashSet<Layer>();
        }

        public DayLightSystem(Guid internalIdentifier) : this()
        {
            InternalIdentifier = internalIdentifier;
        }

        /// <summary>
        /// Needs MarketingInfo to be set, because it is dereferenced without a check.
        /// </summary>
        public override string ToString()
        {
            var currentCultureLcid = Thread.CurrentThread.CurrentUICulture.LCID;
            // Looks up the Name translation for the thread's UI culture LCID, and falls back to
            // DefaultArticleName when that lookup returns null.
            var name = MarketingInfo.GetLdi(currentCultureLcid, TranslationType.Name, true) ?? MarketingInfo.DefaultArticleName;
            return name;
        }
    }
}
