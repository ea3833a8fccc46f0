/*
 * Contract for a node in the logical document tree. Each element holds child elements that can be
 * added and removed, maps to a DocumentElement and a command id, and carries removed and
 * structured flags. It renders itself as full or simple XML and as text in several forms, with or
 * without footnotes. It can clone itself and give an editor command, optionally bound to a given
 * control.
 */
using System.Xml.Linq;
using System.Collections.Generic;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Commands;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements
{
    public interface ILogicElement
    {
        bool IsRemoved { get; set; }
        bool IsStructured { get; set; }
        IList<ILogicElement> Elements { get; }
        DocumentElement DocumentElement { get; }
        EditorCommandId CommandId { get; }
        string Text { get; }
        XElement GetXml();
        XElement GetSimpleXml();
        string GetSingleLineText();
        string GetText();
        string GetTextWithoutFootnotes();
        void AddElement(ILogicElement element);
        void RemoveElement(ILogicElement element);
        ILogicElement Clone();
        void GetChildrenXml(XElement x);

        IEditorCommand GetCommand();
        IEditorCommand GetCommand(VELVENEX.Editor.Core.Controls.EditorControl control);

        XElement RemoveStartNumber(XElement element, string startText);
        string GetStartText();
    }
}
