/*
 * Builds a preview of one source legal act: the public constructor opens the package at the
 * document's local path, fills the table of contents from its XML, and shows either the package's
 * PDF in a PDF viewer or an XPS file exported from that XML. Attachments and the exported XPS are
 * written to a working folder beside the package. Callers read the user's selection through
 * CheckedEntities or the exposed table-of-contents control. If the file is missing or the package
 * yields no XML, the control stays without a preview.
 */
using Solmeren.WindowsForms.ControlLibrary.Xps;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Data;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using VELVENEX.Editor.ZALNOLIO.Common;
using VELVENEX.Export;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VELVENEX.Editor.ZALNOLIO.Controls
{
  public partial class SourceDocumentPreviewControl : XtraUserControl
  {
    private SourceDocumentPreviewControl()
    {
      InitializeComponent();

      // Resolved here so it is set before the public constructor calls LoadData, because
      // createXpsPreview needs it.
      ZipxConfigurationController = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>();
    }

    public SourceDocumentPreviewControl(SourceLegalActInfo document) : this()
    {
      Document = document;

      LoadData();
    }

    private void LoadData()
    {
      String filePath = Document.LocalFilePath;
      if (File.Exists(filePath))
      {
        // The working folder is the package path minus its extension, for example a package at
        // acts/law.zipx gives the folder acts/law.
        TemporaryDirectory = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath));
        if (!Directory.Exists(TemporaryDirectory))
        {
          Directory.CreateDirectory(TemporaryDirectory);
        }

        using (IZipxFileController zipx = ZipxFileController.Open(filePath))
        {
          XElement xml = zipx.GetXml();
          if (xml.IsNotNull())
          {
            tableOfContentControl.Populate(xml, true);

            // XPS is used when the PDF viewer is unsupported, when the package has no PDF or no
            // viewer is returned, or when navigation reports an error.
            if (PdfViewerController.IsSupported)
            {
              String pdfPath = zipx.GetFilePath(ZipxFiles.PDF);
              if (pdfPath.FileExists())
              {
                IPdfViewer pdfViewer = PdfViewerController.GetPdfViewerControl();
                if (pdfViewer.IsNotNull())
                {
                  pdfViewer.GetSelfControl().Dock = DockStyle.Fill;
                  // The viewer is placed in the preview group before Navigate, so a failed load
                  // has to be undone below.
                  grPreview.Controls.Add(pdfViewer.GetSelfControl());

                  pdfViewer.Navigate(pdfPath);
                  if (pdfViewer.Error.IsNotNull())
                  {
                    // Removes the PDF viewer added above so the XPS viewer becomes the only
                    // preview.
                    grPreview.Controls.Clear();
                    createXpsPreview(zipx, xml);
                  }
                }
                else
                {
                  createXpsPreview(zipx, xml);
                }
              }
              else
              {
                createXpsPreview(zipx, xml);
              }
            }
            else
            {
              createXpsPreview(zipx, xml);
            }
          }
        }
      }
    }

    private void createXpsPreview(IZipxFileController zipx, XElement xml)
    {
      IZipxConfiguration zipxConfiguration = ZipxConfigurationController.LoadZipxConf(zipx);
      // Attachments are saved first into the same folder that the export below is given.
      zipx.SaveAttachmentsTo(TemporaryDirectory);
      using (ControllerLegislator exportController = new ControllerLegislator(false))
      {
        ControllerLegislator.GetLicense();
        String previewPath = Path.Combine(TemporaryDirectory, String.Empty.GenerateId() + ".xps");
        exportController.ExportToWordML(System.IO.ExportSaveFormat.XPS, xml, TemporaryDirectory, zipxConfiguration, previewPath, true, null);

        FixedDocumentViewerWindowsControl viewer = new FixedDocumentViewerWindowsControl()
        {
          Dock = DockStyle.Fill
        };
        grPreview.Controls.Add(viewer);
        viewer.LoadFile(previewPath);
      }
    }

    /// <summary>
    /// Set only when the package file exists; otherwise it stays null, and createXpsPreview is
    /// never reached in that case.
    /// </summary>
    public String TemporaryDirectory { get; private set; }
    public SourceLegalActInfo Document { get; private set; }
    /// <summary>
    /// Read on each access from the table of contents, so it reflects the current check state
    /// rather than a saved copy.
    /// </summary>
    public IEnumerable<TableOfContentTreeElement> CheckedEntities { get { return tableOfContentControl.CheckedEntities; } }
    protected IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }
    public TableOfContentControl TableOfContentControl { get { return tableOfContentControl; } }
  }
}
