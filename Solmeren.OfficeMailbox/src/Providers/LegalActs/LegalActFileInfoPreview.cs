/*
 * Gives a display view of one XAttachment: its file name and whether its format, ZIPX or
 * NonXmlMain, makes it the main file.
 */
using System;
using Solmeren.OfficeMailbox.Request.Content;

namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    public class LegalActFileInfoPreview
    {
        public string FileName { get; private set; }
        public bool IsMain { get; private set; }

        public bool IsZipx
        {
            // The check is case-sensitive, so "akt.ZIPX" gives false. A null name gives false
            // instead of throwing.
            get { return FileName == null ? false : FileName.EndsWith(".zipx"); }
        }

        public LegalActFileInfoPreview(XAttachment attachment)
        {
            if (attachment == null)
            {
                throw new Exception("Konstruktor wymaga podanie elementu XAttachment!");
            }

            this.FileName = attachment.FileName;
            this.IsMain = 
                attachment.Format == XAttachmentFormat.ZIPX ||
                attachment.Format == XAttachmentFormat.NonXmlMain;
        }
    }
}
