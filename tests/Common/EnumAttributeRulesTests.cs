/*
 * Checks the enum helpers on fixed inputs: redactional units formatted, matched against headings
 * and parsed from names, legal act relation types classified, and file formats mapped to content
 * types.
 */
using System.IO;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Common.LegalActXml.Enumerations;
using Xunit;

namespace Tests.Common
{
    public class EnumAttributeRulesTests
    {
        [Fact]
        public void RedactionalUnitNumberIsFormattedFromItsNumberFormat()
        {
            // The Arabic "3" comes out as the Roman "III" in the unit's heading form.
            Assert.Equal("Część III.", RedactionalUnit.Czesc.Format("3"));
            // The match ignores case, so an all-caps heading counts, but another unit's word does
            // not.
            Assert.True(RedactionalUnit.Czesc.IsAs("CZĘŚĆ IV"));
            Assert.False(RedactionalUnit.Czesc.IsAs("Księga IV"));
            // A lower-case name without diacritics still parses to its unit.
            Assert.Equal(RedactionalUnit.Ksiega, "ksiega".GetRedactionalUnit());
        }

        [Fact]
        public void UnitNumberIsTakenFromAnAllCapsHeading()
        {
            // All-caps and mixed-case headings give the same number.
            Assert.Equal("IV", RedactionalUnit.Czesc.GetUnitNumber("CZĘŚĆ IV"));
            Assert.Equal("IV", RedactionalUnit.Czesc.GetUnitNumber("Część IV"));
        }

        [Fact]
        public void RelationTypeFlagsComeFromItsAttributes()
        {
            Assert.True(LegalActRelationType.Repeal.IsInvalidating());
            Assert.False(LegalActRelationType.Repeal.IsAmendment());
            Assert.True(LegalActRelationType.Change.IsAmendment());
            // Execution is classed as a complement.
            Assert.Equal(LegalActRelationKind.Complement, LegalActRelationType.Execution.GetRelationKind());
        }

        [Fact]
        public void NoteAndReferenceRelationsKeepTheirOwnNames()
        {
            Assert.Equal("Jest uwagą do", LegalActRelationType.Note.GetMasterName());
            Assert.Equal("Odnosi się do", LegalActRelationType.Reference.GetMasterName());
        }

        [Fact]
        public void ContentTypeFallsBackForFormatsWithoutOne()
        {
            Assert.Equal("text/xml", FileFormats.Xml.GetContentType());
            // A format with no content type of its own gets the generic binary type.
            Assert.Equal("application/octet-stream", FileFormats.Lapx.GetContentType());
        }
    }
}
