using System;
using System.Linq;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Editor.ZALNOLIO.Common;
using Xunit;

namespace Tests.Zalnolio
{
    /// <summary>
    /// The amendment wizard's list of act types: one entry per LegalActType, ordered by description,
    /// each shown by its description.
    /// </summary>
    public class LegalActTypeInfoTests
    {
        [Fact]
        public void GetList_OffersEveryTypeOnceSortedByDescription()
        {
            var list = LegalActTypeInfo.GetList();

            var all = Enum.GetValues(typeof(LegalActType)).Cast<LegalActType>().ToList();
            Assert.Equal(all.Count, list.Count);
            Assert.Equal(all.OrderBy(t => t).ToList(), list.Select(i => i.Type).OrderBy(t => t).ToList());

            var descriptions = list.Select(i => i.ToString()).ToList();
            Assert.Equal(descriptions.OrderBy(d => d).ToList(), descriptions);
            Assert.Equal(LegalActType.Packet.GetDescription(), list.Single(i => i.Type == LegalActType.Packet).Description);
        }
    }
}
