/*
 * Seeds a dictionary of countries and a small category tree into the store once, then checks how
 * the generic dictionary and tree services list, order, filter and guard those entries, plus the
 * parent and child bookkeeping of TreeElement. DictCountry and TreeCategory are minimal persistent
 * types with no validation rules of their own, and CategoryService only creates new TreeCategory
 * objects in its session. The seeded rows are shared by every test, so the tests only read them.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Solmeren.Core.DictionaryFramework;
using Solmeren.Core.TreeFramework;
using Xunit;

namespace Tests.Core
{
    public class DictCountry : XPDictionaryObject<DictCountry>
    {
        public DictCountry(Session session) : base(session) { }
        /// <summary>
        /// Adds no validation rules of its own.
        /// </summary>
        public override void Validate() { }
    }

    public class TreeCategory : XPTreeObject<TreeCategory>, ITree<TreeCategory, TreeCategory>
    {
        public TreeCategory(Session session) : base(session) { }

        public TreeCategory Parent { get; set; }

        public override TreeCategory GetParent
        {
            get { return Parent; }
        }

        public override IEnumerable<TreeCategory> GetChildren
        {
            // Builds a fresh query on every access for categories whose Parent is this instance,
            // so only direct children match.
            get { return new XPQuery<TreeCategory>(Session).Where(c => c.Parent == this).ToList(); }
        }

        public TreeCategory Tag
        {
            get { return this; }
        }

        public int CompareTo(ITree<TreeCategory, TreeCategory> other)
        {
            // Orders categories by Name with string.Compare, which puts a null name before any
            // text.
            return string.Compare(Name, other.Name);
        }

        public override void Validate() { }
    }

    public class CategoryService : TreeServiceBase<TreeCategory>
    {
        public CategoryService(UnitOfWork unitOfWork) : base(unitOfWork) { }

        public override TreeCategory GetNewEntity()
        {
            return new TreeCategory(Session);
        }
    }

    /// <summary>
    /// Sharing the Core store collection keeps xUnit from running these tests in parallel with the
    /// other classes that use the same store.
    /// </summary>
    [Collection("Core store")]
    public class DictionaryAndTreeTests
    {
        /// <summary>
        /// Runs once before the first test. Polska is the only entry saved with an Index, and
        /// Atlantyda is hidden. By SortingIndex the order is Atlantyda 0, Niemcy 1, Czechy 2,
        /// Polska 3. The tree is Prawo &gt; Ustawy &gt; Kodeksy, and Archiwum has no Parent, which
        /// makes it a second root.
        /// </summary>
        static DictionaryAndTreeTests()
        {
            var service = new DictionaryServiceBase<DictCountry>(new UnitOfWork());
            service.Save(new DictCountry(service.Session) { Name = "Polska", Index = 1, SortingIndex = 3 });
            service.Save(new DictCountry(service.Session) { Name = "Niemcy", SortingIndex = 1 });
            service.Save(new DictCountry(service.Session) { Name = "Atlantyda", IsHidden = true, SortingIndex = 0 });
            service.Save(new DictCountry(service.Session) { Name = "Czechy", SortingIndex = 2 });
            service.Commit();

            var tree = new CategoryService(new UnitOfWork());
            var law = tree.GetNewEntity();
            law.Name = "Prawo";
            var acts = tree.GetNewEntity();
            acts.Name = "Ustawy";
            acts.Parent = law;
            var codes = tree.GetNewEntity();
            codes.Name = "Kodeksy";
            codes.Parent = acts;
            tree.GetNewEntity().Name = "Archiwum";
            tree.Commit();
        }

        private static DictionaryServiceBase<DictCountry> NewDictionary()
        {
            return new DictionaryServiceBase<DictCountry>(new UnitOfWork());
        }

        [Fact]
        public void DictionaryListsVisibleEntriesByName()
        {
            // Atlantyda is hidden, so only the three visible names come back alphabetically;
            // GetAllSorted keeps it and still sorts by name.
            Assert.Equal(new[] { "Czechy", "Niemcy", "Polska" }, NewDictionary().GetAllVisibleOrderedByName().Select(c => c.Name));
            Assert.Equal(new[] { "Atlantyda", "Czechy", "Niemcy", "Polska" }, NewDictionary().GetAllSorted().Select(c => c.Name));
        }

        [Fact]
        public void SortingIndexOrderIncludesHiddenEntries()
        {
            // Follows SortingIndex 0 to 3 rather than the names, and the hidden entry is included.
            Assert.Equal(new[] { "Atlantyda", "Niemcy", "Czechy", "Polska" }, NewDictionary().GetAllOrderedBySortingIndex().Select(c => c.Name));
        }

        [Fact]
        public void PredefinedEntryRefusesDeletion()
        {
            var all = NewDictionary().GetAll().ToList();
            // Polska, the entry saved with an Index, gets a refusal message; the null for Niemcy
            // means its deletion is allowed.
            Assert.Equal("Obiekt nie może zostać usunięty, gdyż jest predefiniowanym słownikiem!", all.Single(c => c.Name == "Polska").CanBeDeleted);
            Assert.Null(all.Single(c => c.Name == "Niemcy").CanBeDeleted);
        }

        [Fact]
        public void ConditionFiltersTheStoredEntries()
        {
            Assert.Equal(new[] { "Czechy" }, NewDictionary().GetResultsSatisfyingCondition(c => c.Name.StartsWith("C")).Select(c => c.Name));
        }

        [Fact]
        public void TreeServiceGivesRootsChildrenAndAncestors()
        {
            var service = new CategoryService(new UnitOfWork());
            // Only the nodes without a Parent, Archiwum and Prawo, count as main entities.
            Assert.Equal(new[] { "Archiwum", "Prawo" }, service.GetMainEntities().Select(c => c.Name));

            var all = service.GetAll().ToList();
            var codes = all.Single(c => c.Name == "Kodeksy");
            var acts = all.Single(c => c.Name == "Ustawy");
            // Starting from Kodeksy and Ustawy, GetEntities adds each ancestor once. It gives
            // Kodeksy, then Ustawy and Prawo above it, and the selected Ustawy is not repeated.
            Assert.Equal(new[] { "Kodeksy", "Ustawy", "Prawo" }, TreeServiceBase<TreeCategory>.GetEntities(new[] { codes, acts }).Select(c => c.Name));
            // GetChildren returns direct children only, so Kodeksy under Ustawy is left out.
            Assert.Equal(new[] { "Ustawy" }, TreeServiceBase<TreeCategory>.GetChildren(all, all.Single(c => c.Name == "Prawo")).Select(c => c.Name));
        }

        [Fact]
        public void TreeElementKeepsOneChildEntryAndClearsOnlyItsOwnParentLink()
        {
            var first = new TreeElement<string>("a", null, "A");
            var second = new TreeElement<string>("b", null, "B");
            var child = new TreeElement<string>("c", null, "C");

            first.AddChild(child);
            // Adding the same child twice still leaves a single entry.
            first.AddChild(child);
            Assert.Single(first.GetChildren);

            second.AddChild(child);
            // After second adopts the child, first removing it empties first's list but leaves the
            // child's parent set to second.
            first.RemoveChild(child);
            Assert.Same(second, child.GetParent);
            Assert.Empty(first.GetChildren);
        }
    }
}
