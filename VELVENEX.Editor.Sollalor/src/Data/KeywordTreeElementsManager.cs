/*
 * Builds and keeps the keyword tree. Each Keyword is wrapped in a KeywordTreeElement stored by
 * Guid, and three Guid-list maps hold its links: parent to children for regular keywords, a
 * reference keyword's targets and a merged keyword's members. Elements ask this manager for their
 * parent and children, and the map consulted depends on the element's type. Only Generate and
 * AddKeyword fill the element dictionary, so they must run before any lookup. Update, Remove and
 * the reference and merge methods then edit the maps in place, while the query helpers collect
 * leaves, climb to roots or filter elements by type.
 */
using VELVENEX.Editor.Services.DALDADOR.KeywordsService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELVENEX.Editor.Sollalor.Data
{
    public class KeywordTreeElementsManager
    {
        /// <summary>
        /// Guid to element; entries are added only by the private Generate and deleted only by
        /// Remove.
        /// </summary>
        private Dictionary<Guid, KeywordTreeElement> keywords;
        /// <summary>
        /// Parent Guid to child Guids, built from each keyword's ParentGuid; a key or entry may
        /// name a Guid that has no element.
        /// </summary>
        private Dictionary<Guid, List<Guid>> children;
        /// <summary>
        /// Reference keyword Guid to the Guids it points at.
        /// </summary>
        private Dictionary<Guid, List<Guid>> refrences;
        /// <summary>
        /// Merged keyword Guid to the Guids of its members.
        /// </summary>
        private Dictionary<Guid, List<Guid>> _merges;

        public KeywordTreeElementsManager()
        {
            keywords = new Dictionary<Guid, KeywordTreeElement>();
            children = new Dictionary<Guid, List<Guid>>();
            refrences = new Dictionary<Guid, List<Guid>>();
            _merges = new Dictionary<Guid, List<Guid>>();
        }

        public IEnumerable<KeywordTreeElement> Generate(IEnumerable<Keyword> keywords)
        {
            // By default reference and merged keywords are both included.
            return Generate(keywords, true, true);
        }

        public IEnumerable<KeywordTreeElement> Generate(IEnumerable<Keyword> keywords, bool withRefereces, bool withMerged)
        {
            List<KeywordTreeElement> result = new List<KeywordTreeElement>();

            foreach (var keyword in keywords)
            {
                // Regular keywords always pass; a Reference is skipped only when withRefereces is
                // false and a Merged one only when withMerged is false. With (false, true),
                // Regular and Merged keywords are built and References are left out.
                if (withRefereces || keyword.Type != KeywordType.Reference)
                {
                    if (withMerged || keyword.Type != KeywordType.Merged)
                    {
                        var element = Generate(keyword);
                        result.Add(element);
                    }
                }
            }
            return result;
        }


        internal IEnumerable<KeywordTreeElement> GetChildren(KeywordTreeElement treeElement)
        {
            // Regular elements use the parent-child map, References the reference map, and every
            // other type the merge map; a missing entry yields an empty list.
            if (treeElement.Tag.Type == KeywordType.Regular)
            {
                if (this.children.ContainsKey(treeElement.Tag.Guid))
                {
                    var ids = this.children[treeElement.Tag.Guid];
                    // GetElements yields null for any listed Guid that has no element, for example
                    // one dropped by Remove.
                    return GetElements(ids);
                }
            }
            else if (treeElement.Tag.Type == KeywordType.Reference)
            {
                if (this.refrences.ContainsKey(treeElement.Tag.Guid))
                {
                    var ids = this.refrences[treeElement.Tag.Guid];
                    return GetElements(ids);
                }
            }
            else
            {
                if (this._merges.ContainsKey(treeElement.Tag.Guid))
                {
                    var ids = this._merges[treeElement.Tag.Guid];
                    return GetElements(ids);
                }
            }
            return new List<KeywordTreeElement>();
        }

        internal KeywordTreeElement GetParent(KeywordTreeElement treeElement)
        {
            // Returns null both for a keyword without ParentGuid and for a parent Guid that was
            // never registered.
            if (treeElement.Tag.ParentGuid.HasValue)
            {
                var parent = this.GetElement(treeElement.Tag.ParentGuid.Value);
                return parent;
            }
            return null;
        }

        /// <summary>
        /// Each keyword must already be registered. Elements without children are kept and sorted
        /// by FullName; when none qualify, null is returned, not an empty sequence.
        /// </summary>
        internal IEnumerable<KeywordTreeElement> GetLeafsElements(IEnumerable<Keyword> result)
        {
            List<KeywordTreeElement> list = new List<KeywordTreeElement>();
            foreach (var keyword in result)
            {
                var element = this.GetElement(keyword.Guid);
                if (element.GetChildren.Count() == 0)
                {
                    list.Add(element);
                }
            }
            if (list.Count == 0)
            {
                return null;

            }
            return list.OrderBy(l => l.FullName);
        }
        /// <summary>
        /// Same as GetLeafsElements, but merged keywords are kept even when they have members.
        /// </summary>
        internal IEnumerable<KeywordTreeElement> GetLeafsElementsWithoutMergedLeafes(IEnumerable<Keyword> result)
        {
            List<KeywordTreeElement> list = new List<KeywordTreeElement>();
            foreach (var keyword in result)
            {
                var element = this.GetElement(keyword.Guid);
                if ((element.GetChildren.Count() == 0) || element.Tag.Type == KeywordType.Merged) 
                {
                    list.Add(element);
                }
            }
            if (list.Count == 0)
            {
                return null;

            }
            return list.OrderBy(l => l.FullName);
        }
        /// <summary>
        /// Variant taking elements directly, with the same null-on-empty result and FullName
        /// ordering.
        /// </summary>
        internal IEnumerable<KeywordTreeElement> GetLeafsElements(IEnumerable<KeywordTreeElement> result)
        {
            List<KeywordTreeElement> list = new List<KeywordTreeElement>();
            foreach (var element in result)
            {
                if (element.GetChildren.Count() == 0)
                {
                    list.Add(element);
                }
            }
            if (list.Count == 0)
            {
                return null;

            }
            return list.OrderBy(l => l.FullName);
        }

        /// <summary>
        /// Null for an unknown Guid.
        /// </summary>
        internal KeywordTreeElement GetElement(Guid guid)
        {
            if (this.keywords.ContainsKey(guid))
            {
                return this.keywords[guid];
            }
            return null;
        }

        internal void Update(Keyword keyword)
        {
            // Keywords whose Guid is not registered are ignored.
            if (keyword.IsNotNull())
            {
                if (keywords.ContainsKey(keyword.Guid))
                {
                    // The Tag is replaced and the parent-child lists follow the new parent; the
                    // reference and merge maps keep the relations built from the old keyword.
                    foreach (var pair in this.children)
                    {
                        // Comparing Guid with Guid? is never equal when ParentGuid is null, so a
                        // keyword that loses its parent is removed from every child list.
                        if (pair.Key != keyword.ParentGuid)
                        {
                            pair.Value.Remove(keyword.Guid);
                        }
                    }
                    if (keyword.ParentGuid.HasValue)
                    {
                        if (!this.children.ContainsKey(keyword.ParentGuid.Value))
                        {
                            children.Add(keyword.ParentGuid.Value, new List<Guid>());
                        }
                        // The Contains check keeps the list free of duplicates when the parent did
                        // not change.
                        if (!children[keyword.ParentGuid.Value].Contains(keyword.Guid))
                        {
                            children[keyword.ParentGuid.Value].Add(keyword.Guid);
                        }
                    }
                    this.keywords[keyword.Guid].Tag = keyword;
                }
            }
        }
        /// <summary>
        /// Only the element entry is dropped; child, reference and merge lists naming this Guid
        /// keep it.
        /// </summary>
        internal void Remove(Keyword keyword)
        {
            if (keyword.IsNotNull())
            {
                if (this.keywords.ContainsKey(keyword.Guid))
                {
                    this.keywords.Remove(keyword.Guid);
                }
            }
        }

        /// <summary>
        /// Drops the element's own child list; its Guid stays in its parent's list.
        /// </summary>
        internal void RemoveFromChild(KeywordTreeElement keyword)
        {
            if (keyword.IsNotNull())
            {
                if (this.children.ContainsKey(keyword.Tag.Guid))
                {
                    this.children.Remove(keyword.Tag.Guid);
                }
            }
        }

        /// <summary>
        /// For each leaf, adds the leaf and climbs its ancestors, stopping at the root or at the
        /// first ancestor already collected, since everything above it is already in the result.
        /// With leaves A and B under P under R, A adds A, P, R, and B adds B and then stops at P.
        /// </summary>
        internal IEnumerable<KeywordTreeElement> GetTree(IEnumerable<KeywordTreeElement> leafs)
        {
            List<KeywordTreeElement> result = new List<KeywordTreeElement>();
            if (leafs.IsNotNull())
            {
                foreach (var leaf in leafs)
                {
                    result.Add(leaf);

                    var parent = leaf.GetParent;
                    while (parent.IsNotNull())
                    {
                        if (result.Contains(parent))
                        {
                            break;
                        }
                        result.Add(parent);
                        parent = parent.GetParent;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Climbs to the topmost ancestor, then collects that root's whole subtree in pre-order, so
        /// the result is every keyword of the same tree, not just the path.
        /// </summary>
        internal IEnumerable<Keyword> GetBranch(KeywordTreeElement keywordTreeElement)
        {
            var keywords = new List<Keyword>();
            var root = keywordTreeElement;
            while (root.GetParent.IsNotNull())
            {
                root = root.GetParent;
            }
            this.AppendKeywords(root, keywords);
            return keywords;
        }

        /// <summary>
        /// Registers the keyword; a Guid that is already registered throws, because Generate uses
        /// Dictionary.Add.
        /// </summary>
        internal KeywordTreeElement AddKeyword(Keyword keyword)
        {
            var element = Generate(keyword);
            return element;
        }

        /// <summary>
        /// Creates the reference list if it is missing and appends only Guids not yet listed.
        /// </summary>
        internal void AddRefrences(KeywordTreeElement keyword, IEnumerable<KeywordTreeElement> keywords)
        {
            if (keywords.IsNotNull() && keyword.IsNotNull())
            {
                if (!refrences.ContainsKey(keyword.Tag.Guid))
                {
                    refrences.Add(keyword.Tag.Guid, new List<Guid>());
                }

                foreach (var tmp in keywords)
                {
                    if (!refrences[keyword.Tag.Guid].Contains(tmp.Tag.Guid))
                    {
                        refrences[keyword.Tag.Guid].Add(tmp.Tag.Guid);
                    }
                }
            }
        }
        /// <summary>
        /// Same as AddRefrences, but for the merge map.
        /// </summary>
        internal void AddMerge(KeywordTreeElement keyword, IEnumerable<KeywordTreeElement> keywords)
        {
            if (keywords.IsNotNull() && keyword.IsNotNull())
            {
                if (!_merges.ContainsKey(keyword.Tag.Guid))
                {
                    _merges.Add(keyword.Tag.Guid, new List<Guid>());
                }

                foreach (var tmp in keywords)
                {
                    if (!_merges[keyword.Tag.Guid].Contains(tmp.Tag.Guid))
                    {
                        _merges[keyword.Tag.Guid].Add(tmp.Tag.Guid);
                    }
                }
            }
        }





        /// <summary>
        /// Removes the Guid only from this parent's reference list; a parent without a list is
        /// ignored.
        /// </summary>
        internal void RemoveRefrence(Keyword keyword, KeywordTreeElement parent)
        {
            if (keyword.IsNotNull() && parent.IsNotNull())
            {
                if (refrences.ContainsKey(parent.Tag.Guid))
                {
                    refrences[parent.Tag.Guid].Remove(keyword.Guid);
                }
            }
        }

        /// <summary>
        /// Same as RemoveRefrence, but for the merge map.
        /// </summary>
        internal void RemoveMerge(Keyword keyword, KeywordTreeElement parent)
        {
            if (keyword.IsNotNull() && parent.IsNotNull())
            {
                if (_merges.ContainsKey(parent.Tag.Guid))
                {
                    _merges[parent.Tag.Guid].Remove(keyword.Guid);
                }
            }
        }

        /// <summary>
        /// Lazy iterator: changing the dictionary through Generate or Remove while it is being
        /// enumerated throws InvalidOperationException, and the same applies to the other filters.
        /// </summary>
        internal IEnumerable<KeywordTreeElement> GetAllRegular()
        {
            foreach (var kPair in keywords)
            {
                if (kPair.Value.Tag.Type == KeywordType.Regular)
                {
                    yield return kPair.Value;
                }
            }
        }

        internal IEnumerable<KeywordTreeElement> GetAllRegularAndMerged()
        {
            foreach (var kPair in keywords)
            {
                if (kPair.Value.Tag.Type == KeywordType.Regular || kPair.Value.Tag.Type == KeywordType.Merged)
                {
                    yield return kPair.Value;
                }
            }
        }

        /// <summary>
        /// As GetAllRegularAndMerged, but only elements whose IsMerged is false are yielded.
        /// </summary>
        internal IEnumerable<KeywordTreeElement> GetAllRegularAndMergedWithoutMergedRegulars()
        {
            foreach (var kPair in keywords)
            {
                if (kPair.Value.Tag.Type == KeywordType.Regular || kPair.Value.Tag.Type == KeywordType.Merged)
                {
                    if (kPair.Value.IsMerged == false)
                    {
                        yield return kPair.Value;
                    }
                }
            }
        }

        internal IEnumerable<KeywordTreeElement> GetCommonRegular()
        {
            foreach (var kPair in keywords)
            {
                // Only regular keywords flagged IsCore are yielded.
                if (kPair.Value.Tag.Type == KeywordType.Regular && kPair.Value.Tag.IsCore == true)
                {
                    yield return kPair.Value;
                }
            }
        }
        #region helpers

        /// <summary>
        /// Recursion depth equals tree depth; each parent is added before its children, and
        /// GetChildren decides which map is followed for each node.
        /// </summary>
        private void AppendKeywords(KeywordTreeElement root, List<Keyword> result)
        {
            if (root.IsNotNull())
            {
                result.Add(root.Tag);
                foreach (var child in root.GetChildren)
                {
                    AppendKeywords(child, result);
                }
            }
        }

        private KeywordTreeElement Generate(Keyword keyword)
        {
            var element = new KeywordTreeElement(keyword, this);
            // Dictionary.Add throws ArgumentException for a duplicate Guid before any map is
            // touched.
            keywords.Add(keyword.Guid, element);
            if (keyword.Type == KeywordType.Reference)
            {
                if(keyword.Children == null)
                {
                    refrences.Add(element.Tag.Guid, new List<Guid>());
                }
                else
                {
                    // ToList copies the keyword's children into a new list, so later edits through
                    // AddRefrences or RemoveRefrence change this copy only.
                    refrences.Add(element.Tag.Guid, keyword.Children.ToList());
                }
            }
            if (keyword.Type == KeywordType.Merged)
            {
                if (keyword.Children == null)
                {
                    _merges.Add(element.Tag.Guid, new List<Guid>());
                }
                else
                {
                    _merges.Add(element.Tag.Guid, keyword.Children.ToList());
                }
            }

            if (keyword.ParentGuid.HasValue)
            {
                if (!this.children.ContainsKey(keyword.ParentGuid.Value))
                {
                    children.Add(keyword.ParentGuid.Value, new List<Guid>());
                }
                // Unlike Update, this does not check for duplicates, so a Guid can appear twice
                // here only if Generate reached it twice, and that already throws above.
                children[keyword.ParentGuid.Value].Add(keyword.Guid);
            }
            return element;
        }

        /// <summary>
        /// Lazy, and yields null for Guids with no registered element.
        /// </summary>
        private IEnumerable<KeywordTreeElement> GetElements(List<Guid> guids)
        {
            foreach (var guid in guids)
            {
                yield return GetElement(guid);
            }
        }
        #endregion
    }
}
