/*
 * Recognises a unit whose whole text is "osr" or "o s r" and maps it to the Regeneration unit
 * type, with no unit number. It uses one pattern for detection, match text and start text.
 */
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.SpecialUnits
{
    internal class OsrUnitLogicElement : UnitLogicElementBase
    {
        /// <summary>
        /// Both ends are anchored, so only the exact text matches. "osr" and "o s r" are accepted,
        /// but "osr 1" is not.
        /// </summary>
        private const string RE = "(^osr$|^o\\ss\\sr$)";

        public static bool IsAs(string text) { return IsAs(text, true, new string[] { RE }); }

        public override RedactionalUnit UnitType => RedactionalUnit.Regeneration;

        public override string UnitName => "osr";

        public override EditorCommandId CommandId => EditorCommandId.AppendOsrUnitEditorCommandId;

        public OsrUnitLogicElement(DocumentElement documentElement) : base(documentElement) { }

        public override string GetIsAsText() { return GetMatchText(Text, new string[] { RE }); }

        public override string GetUnitNumber() { return string.Empty; }

        /// <summary>
        /// The text is trimmed first, so surrounding spaces don't defeat the ^…$ anchors.
        /// </summary>
        public override string GetStartText() { return GetStartText(Text.Trim(), true, new string[] { RE }); }

        public override XElement GetSimpleXml() { return base.GetSimpleXml(); }
    }
}
