/*
 * Saves the current document and opens a modal mail form, passing it this action and the saved
 * document's path, then returns the action itself.
 */
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraEditors;
using SendAndPublishPlugin.Forms;

namespace SendAndPublishPlugin.Actions
{
    using VELVENEX = VELVENEX.Editor.Plugins;

    public class SendAsZipx : VELVENEX.IPluginLegislatorAction
    {
        public string Caption
        {
            get
            {
                return "Wyślij za pomocą poczty e-mail";
            }
        }

        public string Description
        {
            get
            {
                return "Zapisuje zmiany i dołącza kopię tego dokumentu w formacie ZIPX do wiadomości e-mail";
            }
        }

        public Bitmap Icon16
        {
            get
            {
                return null;
            }
        }

        public Bitmap Icon32
        {
            get
            {
                return null;
            }
        }

        public Bitmap Icon48
        {
            get
            {
                return global::SendAndPublishPlugin.Properties.Resources.SendEmail;
            }
        }

        public VELVENEX.ActionButtonLocation ButtonLocation
        {
            get
            {
                return VELVENEX.ActionButtonLocation.File;
            }
        }

        public object Execute()
        {
            // Saving first makes the path given to the form point at a file with the latest
            // changes.
            VELVENEX.API.PluginLegislatorAPI.SaveCurrentDocument();
            string currentDocumentPath = VELVENEX.API.PluginLegislatorAPI.GetCurrentDocumentPath();

            // The using block disposes the form once the dialog closes; the OK result triggers
            // nothing further in this method.
            using (NewMailForm form = new NewMailForm(this, currentDocumentPath))
                if (form.ShowDialog() == DialogResult.OK) { }

            return this;
        }
    }
}
