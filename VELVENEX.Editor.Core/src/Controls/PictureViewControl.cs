/*
 * Shows an image in a picture box inside a scrollable panel. A context menu switches the box
 * between natural size, which lets the panel scroll, and three docked modes: centered, stretched
 * and proportional zoom. The menu can also save the image to disk. Images arrive through four
 * LoadPicture overloads: a file path, an Image, a byte array written to a temp file, or a stream.
 * InnerImageData re-encodes the current image to bytes, or returns null when none is shown.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Core.Commands.Common;
using CommonShared.Extensions;

namespace VELVENEX.Editor.Core.Controls
{
  public partial class PictureViewControl : XtraUserControl
  {
    public PictureViewControl()
    {
      InitializeComponent();
    }

    public Image InnerImage { get { return pb.Image; } }

    public byte[] InnerImageData
    {
      get
      {
        return InnerImage != null ? System.Drawing.ImageExtension.GetBytes(InnerImage) : null;
      }
    }

    public void LoadPicture(string fileName)
    {
      pb.Load(fileName);
    }

    public void LoadPicture(Image image)
    {
      pb.Image = image;
    }

    public void LoadPicture(byte[] imageData, string fileName)
    {

      // GetFullHDImage takes a path, so the bytes go to a temp file named with a generated id and
      // the source file's extension. If it returns null, the previous image stays on screen.
      String tmpPath = Path.Combine(Path.GetTempPath(), (string.Empty).GenerateId() + Path.GetExtension(fileName));
      File.WriteAllBytes(tmpPath, imageData);

      var tmp = PasteCommand.GetFullHDImage(tmpPath);
      if (tmp != null)
      {
        pb.Image = tmp;
        pb.Refresh();
      }

      // Delete failures are swallowed so a locked temp file cannot turn a finished load into an
      // error.
      try
      {
        File.Delete(tmpPath);
      }
      catch { }
    }

    public void LoadPicture(Stream stream)
    {
      pb.Image = Image.FromStream(stream);
    }

    private void mnu100_Click(object sender, EventArgs e)
    {
      // Undocked AutoSize gives the box the image's full pixel size, so the scrollable container
      // shows scrollbars. The other modes dock fill and scale to the visible area instead.
      pb.Dock = DockStyle.None;
      pb.SizeMode = PictureBoxSizeMode.AutoSize;
      pb.Refresh();
    }

    private void mnuCenter_Click(object sender, EventArgs e)
    {
      pb.Dock = DockStyle.Fill;
      pb.SizeMode = PictureBoxSizeMode.CenterImage;
      pb.Refresh();
    }

    private void mnuStretch_Click(object sender, EventArgs e)
    {
      pb.Dock = DockStyle.Fill;
      pb.SizeMode = PictureBoxSizeMode.StretchImage;
      pb.Refresh();
    }

    private void mnuZoom_Click(object sender, EventArgs e)
    {
      pb.Dock = DockStyle.Fill;
      pb.SizeMode = PictureBoxSizeMode.Zoom;
      pb.Refresh();
    }

    private void mnuSaveAs_Click(object sender, EventArgs e)
    {
      if (pb.Image == null)
        return;
      // The dialog offers only the format reported for the current image, labelled with that
      // extension upper-cased after the Remove call.
      String ext = pb.Image.GetExtension();
      string filter = ext.Remove("*", ".").ToUpper();
      using (var dlg = new SaveFileDialog())
      {
        dlg.Title = "Zapisz jako...";
        dlg.Filter = "Plik " + filter + " (*" + ext + ")|*" + ext;
        if (dlg.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(dlg.FileName))
        {
          pb.Image.Save(dlg.FileName);
          BetterDialog.ShowDialog("Plik graficzny został zapisany.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
      }
    }  
  }
}
