/*
 * Exports the editor's current legal act to a PDF, saving the document first when needed.
 * CreatePdf decides whether the file already counts as saved, may save it, builds the XML if none
 * was given, and turns it into an info list. It then exports either from the package on disk or
 * from the in-memory configuration. Exporter progress reaches the wait form through
 * showcontrollerLegislatorProgressMethods. The result names the single PDF, or is null after any
 * exception has been shown to the user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Solmeren.Common.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties;
using System.Linq;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared;
using VELVENEX.Export;
using CommonShared.Extensions;
using Solmeren.WindowsForms.Splash;
using Solmeren.ProjectsCommon.Sute;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
  public class PdfCreatorHelper : EditFormHelper
  {
    public PdfCreatorHelper(EditorForm form) : base(form) { }

    public SavePreviewResult CreatePdf(string path, bool show, XElement xml, bool saveIfIsNotSaved = true)
    {
      // With no path given, the PDF goes to a generated file name in the temporary directory.
      if (path.IsNullOrEmpty())
      {
        path = Path.Combine(Form.ZipxTemporaryDirectory, (string.Empty).GenerateId() + ".pdf");
      }

      bool saved = false;
      bool weAreRefreshing = false;

      // A save already in progress, or an existing locked file, counts as saved, so no save is
      // attempted.
      if (Form.Saving) saved = true;
      if (!saved && Form.FileName.IsNotNullOrEmpty() && Form.FileName.FileExists() && Form.ZipxConf.Mark.IsLocked)
        saved = true;

      // With saveIfIsNotSaved false and no file on disk, all saving is skipped and the export runs
      // from memory.
      if (saveIfIsNotSaved || Form.FileName.FileExists())
      {
        if (!saved)
        {
          // A file inside the configuration temp directory is treated as a refresh and is not
          // saved through the normal path.
          weAreRefreshing = (Form.FileName.IsNotNullOrEmpty() && Path.GetDirectoryName(Form.FileName) == ConfigFileController.TempDirectory);

          if (!weAreRefreshing)
            saved = Form.Save(false);
        }

        // An unsaved, unnamed document that has binary attachments or worksheets is saved with the
        // two-argument overload.
        if (!saved && Form.FileName.IsNullOrEmpty())
        {
          if (Form.ZipxConf.InternalRelations.Where(x => x.RelationType == InternalRelationType.AttachmentBinary || x.IsWorksheet()).Count() > 0)
            saved = Form.Save(false, true);
        }

        if (weAreRefreshing && !saved)
        {
          if (Form.ZipxConf.InternalRelations.Where(x => x.RelationType == InternalRelationType.AttachmentBinary || x.IsWorksheet()).Count() > 0)
            saved = Form.Save(false, true);
        }
      }

      try
      {
        using (VELVENEX.Export.ControllerLegislator ControllerLegislatorProgress = new VELVENEX.Export.ControllerLegislator(false))
        {
          WaitForm.Show("Eksport", "Zapisywanie pliku XML.\r\nProszę czekać...");

          if (xml == null)
          {
            xml = Form.XmlTabHelper.GetLegalActXml(true, true
              );
          }

          WaitForm.Show("Eksport", "Zapisywanie do pliku PDF.\r\nProszę czekać...");
          // Saved or refreshing files export with the package opened from disk; otherwise no
          // package is passed and Form.ZipxConf is used.
          if (saved || weAreRefreshing)
          {
            using (IZipxFileController zfc = ZipxFileController.Open(Form.FileName))
            {
              IEnumerable<IXmlInfo> aitem = null;
              using (GetXmlInfoListBasedXmlFileController fc = new GetXmlInfoListBasedXmlFileController())
              {
                aitem = fc.GetXmlInfoListBasedXmlFile(xml);
              }

              path = ControllerLegislatorProgress.ExportToPdf(aitem, path, zfc, null, showcontrollerLegislatorProgressMethods,
                  SuteViewType.Redaction);
            }
          }
          else
          {
            IEnumerable<IXmlInfo> aitem = null;
            using (GetXmlInfoListBasedXmlFileController fc = new GetXmlInfoListBasedXmlFileController())
            {
              aitem =fc.GetXmlInfoListBasedXmlFile(xml);
            }

            path = ControllerLegislatorProgress.ExportToPdf(aitem, path, null, Form.ZipxConf, showcontrollerLegislatorProgressMethods,
                SuteViewType.Redaction);
          }

          WaitForm.Show("Eksport", "Otwieranie pliku PDF.\r\nProszę czekać...");
          // The PDF opens with the shell's default application for the file.
          if (show) System.Diagnostics.Process.Start(path);
          WaitForm.Hide();
          return new SavePreviewResult() { FileNames = new List<string>() { path }, Type = ExportSaveFormat.PdfSingle };
        }
      }
      catch (Exception ex)
      {
        WaitForm.Hide();
        MessageBoxController.ShowException(ex);
      }
      return null;

    }

    /// <summary>
    /// Exporter progress callback that forwards text to the wait form and always returns 0.
    /// </summary>
    private int showcontrollerLegislatorProgressMethods(string text)
    { 
      WaitForm.Show("Eksport", text);
      return 0;
    }
  }
}
