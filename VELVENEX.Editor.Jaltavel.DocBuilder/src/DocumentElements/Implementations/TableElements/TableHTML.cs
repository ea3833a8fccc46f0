/*
 * Wraps a table's XML element for the HTML path that TableElement takes when building a native
 * table fails; TableElement passes the result of PrepareHtmlTable to InsertHtml.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.TableElements
{
    class TableHTML
    {
        private XElement xml;

        public TableHTML(XElement xml)
        {
            this.xml = xml;
        }
        protected bool UseBorder
        {
            get
            {
                // The true description is also the argument given to Value, so whenever Value
                // returns that argument the border counts as on.
                return xml.Attribute("obramowanie").Value(BooleanValues.True.GetDescription()) ==
                       BooleanValues.True.GetDescription();
            }
        }

        public string PrepareHtmlTable(bool removeCellText)
        {
            return string.Empty;
        }

    }
}
