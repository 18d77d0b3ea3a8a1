/*
 * Unit tests of the in-memory hierarchy tree, without a database: adding children, searching a
 * subtree, collecting articles and descendant elements without repeats, walking up to the root,
 * clearing selection downwards, and name and description coming from the default texts.
 */
using System.Linq;
using Dial.Weltarel.Data.Model.Article;
using Dial.Weltarel.Data.Model.Marketing;
using Xunit;

namespace Dial.Weltarel.Tests
{
    public class HierarchyElementTests
    {
        private readonly HierarchyElement _root = new HierarchyElement("Root", "All") { Id = 1 };
        private readonly HierarchyElement _facades = new HierarchyElement("Facades", "Facade products") { Id = 2 };
        private readonly HierarchyElement _films = new HierarchyElement("Films", "Window films") { Id = 3 };
        private readonly HierarchyElement _roofs = new HierarchyElement("Roofs", "Roof products") { Id = 4 };
        private readonly FilmSystem _film = new FilmSystem();
        private readonly CurtainSystem _curtain = new CurtainSystem();
        private readonly RoofLightSystem _roofLight = new RoofLightSystem();

        /// <summary>
        /// Builds Root (1) with children Facades (2) and Roofs (4) and Films (3) under Facades,
        /// with one product each on Films, Facades and Roofs; xUnit makes a new instance per test,
        /// so every test starts from this tree.
        /// </summary>
        public HierarchyElementTests()
        {
            _root.AddChild(_facades);
            _root.AddChild(_roofs);
            _facades.AddChild(_films);
            _films.DayLightSystems.Add(_film);
            _facades.DayLightSystems.Add(_curtain);
            _roofs.DayLightSystems.Add(_roofLight);
        }

        [Fact]
        public void AddChildSetsTheParentOnce()
        {
            // Facades is already a child, so adding it again keeps Root at two children.
            _root.AddChild(_facades);

            Assert.Same(_root, _facades.Parent);
            Assert.Equal(2, _root.Childs.Count);
        }

        [Fact]
        public void FindChildSearchesTheSubtree()
        {
            // The search includes the element itself and goes only downwards: from Films, its
            // parent Facades (2) is not found.
            Assert.Same(_films, _root.FindChild(3));
            Assert.Same(_root, _root.FindChild(1));
            Assert.Null(_root.FindChild(99));
            Assert.Null(_films.FindChild(2));
        }

        [Fact]
        public void CurrentAndChildArticlesAndElementsComeOnce()
        {
            // The curtain now sits on both Facades and Films, yet it comes back only once from
            // Facades.
            _films.DayLightSystems.Add(_curtain);

            Assert.Equal(new object[] { _curtain, _film }, _facades.GetCurrentAndChildArticle().OrderBy(s => s.ProductType));
            Assert.Equal(3, _root.GetCurrentAndChildArticle().Count());
            // Descendants only: Root is left out of its own list, and childless Films gives an
            // empty one.
            Assert.Equal(new[] { _facades, _roofs, _films }.OrderBy(e => e.Id), _root.GetCurrentAndChildHierarchy().OrderBy(e => e.Id));
            Assert.Empty(_films.GetCurrentAndChildHierarchy());
        }

        [Fact]
        public void ParentListRunsFromLeafToRoot()
        {
            Assert.Equal(new[] { _films, _facades, _root }, _films.GetParentList());
            Assert.Same(_root, _films.GetTopParent());
            Assert.Same(_root, _root.GetTopParent());
        }

        [Fact]
        public void UnselectClearsTheSubtreeOnly()
        {
            _root.IsSelected = _facades.IsSelected = _films.IsSelected = _roofs.IsSelected = true;

            _facades.UnselectSelfAndChilds();

            Assert.False(_facades.IsSelected);
            Assert.False(_films.IsSelected);
            Assert.True(_root.IsSelected);
            Assert.True(_roofs.IsSelected);
        }

        [Fact]
        public void NameAndDescriptionAreTheDefaultTexts()
        {
            _films.DefaultName = "Window films";
            _films.DefaultDescription = "Films for glazing";

            Assert.Equal("Window films", _films.ToString());
            Assert.Equal("Films for glazing", _films.DefaultDescription);
            // Both texts existed from the constructor, so setting them changes them without adding
            // entries.
            Assert.Equal(2, _films.LangDependentInfos.Count);
        }
    }
}
