/*
 * Models a tree of localized catalogue nodes, each linked to a parent, child nodes, files and
 * DayLightSystem articles, with a selection flag. Name and description are read and written
 * through GetLdi and SetLdi under TranslationType keys. The traversal methods recurse through
 * Childs, so Childs must be non-null on every node they reach. AddChild is the method that keeps
 * Parent and Childs in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Properties;

namespace Dial.Weltarel.Data.Model.Marketing
{
    public class HierarchyElement : LanguageDependentObject
    {
        public virtual HierarchyElement Parent { get; set; }
        public virtual int? ParentId { get; set; }
        public virtual ISet<HierarchyFile> Files { get; set; }
        public virtual ISet<HierarchyElement> Childs { get; set; }
        public virtual ISet<DayLightSystem> DayLightSystems { get; set; }
        public bool IsSelected { get; set; }

        // shortcuts
        public virtual string DefaultName
        {
            get
            { return GetLdi(name: TranslationType.Name); }
            set
            { SetLdi(value, name: TranslationType.Name); }
        }
        public virtual string DefaultDescription
        {
            get
            { return GetLdi(name: TranslationType.Description); }
            set
            { SetLdi(value, name: TranslationType.Description); }
        }

        public HierarchyElement()
        {
            Childs = new HashSet<HierarchyElement>();
            DayLightSystems = new HashSet<DayLightSystem>();
        }

        /// <summary>
        /// Only this constructor initializes Files; the parameterless one leaves it null.
        /// </summary>
        public HierarchyElement(string hierarchyName, string hierarchyDescription) : this()
        {
            Files = new HashSet<HierarchyFile>();
            SetLdi(hierarchyName, name: TranslationType.Name);
            SetLdi(hierarchyDescription, name: TranslationType.Description);
        }
        public void AddChild(HierarchyElement childElement)
        {
            if (Childs == null)
                Childs = new HashSet<HierarchyElement>();

            // Parent is reassigned even when the child is already present, so re-adding a child
            // still points it here; the previous parent's Childs set is left unchanged.
            childElement.Parent = this;

            if (Childs.Contains(childElement))
                return;

            Childs.Add(childElement);
        }

        /// <summary>
        /// Depth-first search returning this node or the first matching descendant, or null when
        /// none matches; Select is lazy, so the search stops at the first hit.
        /// </summary>
        public HierarchyElement FindChild(int id)
        {
            if (Id == id)
                return this;

            return Childs.Select(child => child.FindChild(id))
                .FirstOrDefault(childResult => childResult != null);
        }

        public IEnumerable<DayLightSystem> GetCurrentAndChildArticle()
        {
            var childs = Childs.SelectMany(child => child.GetCurrentAndChildArticle());
            return DayLightSystems.Union(childs).Distinct();
        }


        /// <summary>
        /// Unlike GetCurrentAndChildArticle, the result leaves out this node itself and holds only
        /// its descendants.
        /// </summary>
        public IEnumerable<HierarchyElement> GetCurrentAndChildHierarchy()
        {
            var childs = Childs.ToList().SelectMany(element => element.GetCurrentAndChildHierarchy());
            return Childs.Union(childs).Distinct();
        }

        public void UnselectSelfAndChilds()
        {
            IsSelected = false;
            foreach (var child in Childs)
            {
                child.UnselectSelfAndChilds();
            }
        }

        public HierarchyElement GetTopParent()
        {
            if (Parent == null)
                return this;

            return Parent.GetTopParent();
        }

        /// <summary>
        /// Walks upward, collecting this node and then each ancestor up to the root; called on a
        /// grandchild it yields grandchild, child, root. A list passed in is appended to and
        /// returned.
        /// </summary>
        public IEnumerable<HierarchyElement> GetParentList(List<HierarchyElement> hierarchyElements = null)
        {
            if (hierarchyElements == null)
                hierarchyElements = new List<HierarchyElement>();

            hierarchyElements.Add(this);
            if (Parent == null)
                return hierarchyElements;

            return Parent.GetParentList(hierarchyElements);
        }

        public override string ToString()
        {
            return GetLdi(name: TranslationType.Name);
        }
    }
}
