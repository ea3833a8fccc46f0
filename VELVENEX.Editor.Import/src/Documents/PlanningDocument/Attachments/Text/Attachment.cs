/*
 * A text attachment that keeps the trimmed text of its RTF child element, renders as an empty
 * span, and is marked Omit as soon as it is constructed.
 */
using System;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.Text
{
    public class Attachment : AttachmentBase
    {
        public Attachment( PlanningDocument planningDocument )
            : base( planningDocument )
        {
            Omit = true;
        }
        #region Properties
        public String RTF
        {
            get;
            set;
        }

        #endregion
        #region Methods

        public override void LoadXML( XElement element )
        {
            base.LoadXML( element );
            // The base attributes are loaded first, then the RTF content is stored with
            // surrounding whitespace trimmed.
            this.RTF = element.GetElement( true, "RTF" ).Value.Trim() ;
        }

        public override XElement RenderHTML()
        {
            return new XElement( "span" );
        }
        #endregion
    }
}
