/*
 * Saves the open editor document, exports it to PDF and uploads that PDF to Google Documents with
 * a resumable upload, showing progress in a wait dialog. Execute does the synchronous part: it
 * checks the export result and the stored credentials, builds a ClientLogin authenticator from the
 * decrypted password, attaches the create-session link and starts InsertAsync. The dlg field is
 * shared by Execute and the two upload event handlers, and the completion handler closes it and
 * reports the outcome. Errors thrown before the upload starts are logged and shown from Execute
 * itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Export;

using Google.Documents;
using Google.GData.Client;
using Google.GData.Client.ResumableUpload;
using Google.GData.Documents;
using DevExpress.XtraEditors;
using System.Reflection;
using VELVENEX.Configuration;
using DevExpress.Utils;
using SendAndPublishPlugin.Forms;

namespace SendAndPublishPlugin.Actions
{
    using VELVENEX = VELVENEX.Editor.Plugins;

    /// <summary>
    /// Caption doubles as the title of every message box and of the wait dialog this action shows.
    /// </summary>
    public class PublishGoogle : VELVENEX.IPluginLegislatorAction
    {
        public string Caption
        {
            get
            {
                return "Publikuj w dokumentach Google";
            }
        }

        public string Description
        {
            get
            {
                return "Zapisuje zmiany i dołącza kopię tego dokumentu w formacie PDF do dokumentów Google.";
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
                return global::SendAndPublishPlugin.Properties.Resources.PublishGoogleDocs;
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
            try
            {
                VELVENEX.API.PluginLegislatorAPI.SaveCurrentDocument();
                string currentDocumentPath = VELVENEX.API.PluginLegislatorAPI.GetCurrentDocumentPath();
                // The PDF is named after the current document's file name without its extension; a
                // null result is reported as a failed save.
                string filePath = VELVENEX.API.PluginLegislatorAPI.ExportCurrentDocument(DocumentFormat.Pdf, null, Path.GetFileNameWithoutExtension(currentDocumentPath));
                if (filePath != null)
                {
                    PluginConfiguration configuration = PluginConfiguration.GetConfiguration();
                    // The upload runs only when a configuration exists with a non-empty user name;
                    // the password is not checked here.
                    if (configuration != null && configuration.GoogleAuthentication != null && !String.IsNullOrEmpty(configuration.GoogleAuthentication.UserName))
                    {

                        // Stored in the field, not a local, so the progress and completion
                        // handlers can update and close the same dialog.
                        dlg = new WaitDialogForm("Łączenie z serwerem Google...", Caption);
                        
                        try
                        {
                            // Only one part of the file is sent at a time.
                            int maxConcurrentParts = 1;
                            Authenticator auth = new ClientLoginAuthenticator(
                                Assembly.GetExecutingAssembly().GetName().Name,
                                ServiceNames.Documents,
                                configuration.GoogleAuthentication.UserName,
                                Solmeren.Common.Security.CryptographyProvider.Decrypt(configuration.GoogleAuthentication.Password));

                            ResumableUploader ru = new ResumableUploader(maxConcurrentParts);
                            // Handlers are attached before InsertAsync starts so no progress or
                            // completion event is missed.
                            ru.AsyncOperationCompleted += new AsyncOperationCompletedEventHandler(ru_AsyncOperationCompleted);
                            ru.AsyncOperationProgress += new AsyncOperationProgressEventHandler(ru_AsyncOperationProgress);

                            // Execute runs on the UI thread, so DoEvents lets the dialog repaint
                            // before and after its caption changes.
                            Application.DoEvents();
                            dlg.Caption = "Wysyłanie dokumentu...";
                            Application.DoEvents();

                            Document document = new Document();
                            // The uploaded entry takes its title from the exported file name, e.g.
                            // a file named Report.pdf becomes Report.
                            document.Title = Path.GetFileNameWithoutExtension(filePath);
                            document.MediaSource = new MediaFileSource(filePath, "application/pdf");

                            Uri resumeCreateUri = new Uri("https://docs.google.com/feeds/upload/create-session/default/private/full");
                            AtomLink link = new AtomLink(resumeCreateUri.AbsoluteUri);
                            // Marks the link with the relation the resumable uploader uses to open
                            // its upload session.
                            link.Rel = ResumableUploader.CreateMediaRelation;
                            document.DocumentEntry.Links.Add(link);

                            // Returns without waiting for the upload; success or failure is
                            // reported later through ru_AsyncOperationCompleted, and the new
                            // object() user state is not read by either handler.
                            ru.InsertAsync(auth, document.DocumentEntry, new object());
                        }
                        catch (Exception ex)
                        {
                            // Only exceptions thrown during setup reach here; failures during the
                            // upload itself arrive in the completion handler instead.
                            dlg.Close();

                            ConfigFile.LogException(ex);
                            XtraMessageBox.Show(ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else XtraMessageBox.Show("Nie wprowadzono danych konfiguracyjnych usługi Google Documents. Otwórz 'Opcje programu' -> 'Dodatki' -> '" + Assembly.GetExecutingAssembly().GetName().Name + "' -> 'Ustawienia dodatku' i wprowadź nazwę logowania i hasło go Twojego konta Google!", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    XtraMessageBox.Show("Nie udało się zapisać dokumentu!", Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch (Exception ex)
            {
                ConfigFile.LogException(ex);
                XtraMessageBox.Show(ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The action returns itself whatever the outcome; errors are shown to the user rather
            // than rethrown.
            return this;
        }

        /// <summary>
        /// Null until Execute first reaches a configured upload, which is why the completion
        /// handler checks it before closing.
        /// </summary>
        WaitDialogForm dlg = null;
      
        void ru_AsyncOperationProgress(object sender, AsyncOperationProgressEventArgs e)
        {
            // With ProgressPercentage 40 the caption shows 40% followed by an ellipsis.
            dlg.Caption = "Wysyłanie "
                + e.ProgressPercentage.ToString()
                + "% ...";
            Application.DoEvents();
        }

        void ru_AsyncOperationCompleted(object sender, AsyncOperationCompletedEventArgs e)
        {
            // Guards against a dialog that was never created or was already closed and disposed.
            if (dlg != null && !dlg.IsDisposed) dlg.Close();

            // A non-null Error means the upload failed, so it is logged and shown; otherwise the
            // success message is displayed.
            if (e.Error != null)
            {
                ConfigFile.LogException(e.Error);
                XtraMessageBox.Show(e.Error.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            else XtraMessageBox.Show("Zakończono publikację dokumentu.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
