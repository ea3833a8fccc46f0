/*
 * Event handlers for the main window's MDI children and ribbon: they open, create and close child
 * windows, keep the "opened projects" ribbon group in step with the active child, and toggle
 * ribbon minimizing. When a child is activated, ribbon buttons are reset and the one matching the
 * child's Tag is checked. The XSP creator form is held in one field and reused while visible. When
 * it is saved, the saved file is opened in a SetForm and the creator is closed. The ribbon's paint
 * handler draws a logo in the free space right of the last group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Solmeren.CommonClasses;
using Solmeren.WindowsForms.Splash;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraTabbedMdi;

using VELVENEX.Configuration;
using VELVENEX.Project;
using VELVENEX.UI.Viewer;
using VELVENEX.UI.Viewer.Home;
using VELVENEX.UI.Viewer.LegalDocuments;

namespace VELVENEX.UI {
  public partial class MainForm : VelvenexBaseRibbonForm {

    /// <summary>
    /// Runs on each MDI activation change, including when the last child closes and ActiveMdiChild
    /// is null.
    /// </summary>
    private void MainForm_MdiChildActivate(object sender, EventArgs e) {
      if (this.ActiveMdiChild != null) {
        if (u != null) {
          u(this, new EventArgs<Form>(this.ActiveMdiChild));
        }
        LicWatcher.SynchronizingObject = this.ActiveMdiChild;//obserwowanie zdarzen pliku
        if (this.ActiveMdiChild is ProjectFileWindow) {
          try {
            // If the merged category or page is missing, whether as null or as an exception, the
            // selected ribbon page is left unchanged.
            RibbonPage ribbonPage = this.Ribbon.MergedCategories["Akt prawny"].Pages["Opcje aktu"];//jezeli jest dostepna wybierz zakladke z opcji aktu
            if (ribbonPage != null) {
              this.Ribbon.SelectedPage = ribbonPage;
            }

          } catch { }
        }
      }
      this.Ribbon.EnabledRibbon();
      // Clears every button first, because the second loop runs only when there is an active child
      // with a Tag. Without this, a button could stay checked with no child or an untagged child
      // active.
      if (rgOpenedProjects.ItemLinks.Count > 0) {
        foreach (BarItemLink barItemLink in rgOpenedProjects.ItemLinks) {
          if (barItemLink is BarButtonItemLink) {
            BarButtonItem barButtonItem = ((BarButtonItemLink)barItemLink).Item;
            if (barButtonItem != null) {
              barButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Default;
              barButtonItem.Down = false;
            }
          }
        }
      }
      if (this.ActiveMdiChild != null && this.ActiveMdiChild.Tag != null) {
        string actTocName = this.ActiveMdiChild.Tag.ToString();

        foreach (BarItemLink barItemLink in rgOpenedProjects.ItemLinks) {
          if (barItemLink is BarButtonItemLink) {
            BarButtonItem barButtonItem = ((BarButtonItemLink)barItemLink).Item;
            if (barButtonItem != null) {
              // A child's Tag is matched against button names. For example, Tag "p1" leaves the
              // button named "p1" checked and down, and every other button in the group in its
              // default state.
              barButtonItem.ButtonStyle = barButtonItem.Name == actTocName ? BarButtonStyle.Check : BarButtonStyle.Default;
              barButtonItem.Down = barButtonItem.Name == actTocName;
            }
          }
        }
      }
      RefreshRibbon();
    }

    private void btnSignInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      if (CurrentProjectControl != null) {
        CurrentProjectControl.ShowSignatureList();
      }
    }

    /// <summary>
    /// Errors while setting up the ribbon are logged rather than thrown, so startup continues.
    /// Ctrl+S and Ctrl+O become the save and open shortcuts.
    /// </summary>
    private void LoadToolbar() {
      try {
        this.Ribbon.ApplicationButtonAnimationLength = 0;
        this.Ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
        this.Ribbon.ShowToolbarCustomizeItem = false;
        btnSaveLapx.ItemShortcut = new BarShortcut(Keys.Control | Keys.S);
        btnOpenZipx.ItemShortcut = new BarShortcut(Keys.Control | Keys.O);
      } catch (Exception e) {
        ConfigFile.LogException(e);
      }

    }

    /// <summary>
    /// Minimizing is switched on just long enough to toggle. The MinimizedChanged handler switches
    /// it off again once the ribbon is expanded.
    /// </summary>
    private void btnMinimize_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      if (!Ribbon.AllowMinimizeRibbon) {
        Ribbon.AllowMinimizeRibbon = true;
      }
      Ribbon.Minimized = !Ribbon.Minimized;
    }

    /// <summary>
    /// Swaps the button icon to match the state. AllowMinimizeRibbon stays true only while the
    /// ribbon is minimized.
    /// </summary>
    private void ribbonControl1_MinimizedChanged(object sender, EventArgs e) {
      if (Ribbon.Minimized) {
        btnMinimize.ImageIndex = 2;
      } else {
        btnMinimize.ImageIndex = 3;
        Ribbon.AllowMinimizeRibbon = false;
      }
    }

    private void btnShowStartPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      loadStartPage();
    }

    private void btnOpenRtfEditor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      new RtfForm { MdiParent = this }.Show();
    }


    private void xtraTabbedMdiManager_PageAdded(object sender, MdiTabPageEventArgs e) {
      // The tab image is the child window's icon scaled down to 16x16.
      Bitmap tabIcon = e.Page.MdiChild.Icon.ToBitmap();
      e.Page.Image = ResizeBitmap(tabIcon, new Size(16, 16));
    }

    /// <summary>
    /// Stretches the whole source onto a new bitmap of the given size, without keeping the aspect
    /// ratio, so a 32x48 icon becomes 16x16. The source is not disposed, and the caller owns the
    /// result.
    /// </summary>
    public static Bitmap ResizeBitmap(Bitmap b, Size size) {
      Bitmap resizedImage = new Bitmap(size.Width, size.Height);
      using (Graphics g = Graphics.FromImage(resizedImage)) {
        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
        g.DrawImage(b, 0, 0, size.Width, size.Height);
      }
      return resizedImage;
    }

    private void btnCloseAllWindows_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      if (this.MdiChildren != null && this.MdiChildren.Length > 0) {
        // MdiChildren is read again on every pass and the loop counts down. Once a child closes
        // the array is one shorter, and if a close is cancelled it is unchanged, so index i stays
        // in range either way.
        for (int i = this.MdiChildren.Length - 1; i > -1; i--) {
          this.MdiChildren[i].Close();
        }
      }
    }

    private void btnOpenXSP_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      OpenXsp();
    }

    internal void OpenXsp() {
      OpenFileDialog openFileDialog = new OpenFileDialog {
        Filter = "Plik Ustawy Sejmu RP (*.xsp)|*.xsp",
        Title = "Otwórz plik aktu prawnego",
        Multiselect = false
      };
      bool waitForm = false;
      try {
        // The wait form is hidden while the modal dialog is open. It is shown again only if the
        // user pressed OK and it was visible before; on cancel it stays hidden.
        waitForm = WaitForm.IsVisible();//sprawdzenie czy okno jest wyswietlona
        WaitForm.Hide();
        if (openFileDialog.ShowDialog() == DialogResult.OK) {
          if (waitForm) {
            WaitForm.Show();
          }
          if (!string.IsNullOrEmpty(openFileDialog.FileName)) {
            SetForm f2 = new SetForm(openFileDialog.FileName);
            f2.MdiParent = this;
            f2.Show();
            // A SetForm that flags AbortLoad is closed straight after showing. Whichever child is
            // then active decides the ribbon page below.
            if (f2.AbortLoad) {
              f2.Close();
            }
            ILegalDocument legalDocument = this.ActiveMdiChild as ILegalDocument;
            if (legalDocument != null) {
              this.Ribbon.SelectedPage = legalDocument.Ribbon.Pages[0];
            }
          }
        }
      } finally {
        if (openFileDialog != null) {
          openFileDialog.Dispose();
        }
      }
    }

    private void btnCreateXSP_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      NewXsp();
    }

    internal void NewXsp() {
      try {
        // Keeps a single creator: a visible one is brought to front, and a reference to a hidden
        // one is dropped and replaced.
        if (XSPForm != null) {
          if (!XSPForm.Visible) {
            XSPForm = null;
          } else {
            XSPForm.Activate();
            return;
          }
        }
        XSPForm = new XSPCreatorForm();
        XSPForm.XSPSaved += new XSPSavedHandler(XSPForm_XSPSaved);
        XSPForm.MdiParent = this;
        XSPForm.Show();
        // This relies on the form just shown being the active MDI child. Any exception goes to the
        // message box.
        this.Ribbon.SelectedPage = (this.ActiveMdiChild as XSPCreatorForm).Ribbon.Pages[0];
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      }
    }

    private void XSPForm_XSPSaved(object sender, EventArgs e) {
      try {
        if (XSPForm != null) {
          // The creator's Tag is passed to SetForm as the file to open.
          SetForm f2 = new SetForm(XSPForm.Tag.ToString());
          f2.MdiParent = this;
          f2.Show();
          if (f2.AbortLoad) {
            f2.Close();
          }
          this.Ribbon.SelectedPage = (this.ActiveMdiChild as ILegalDocument).Ribbon.Pages[0];
          XSPForm.Close();
          // The field is cleared so the next NewXsp builds a fresh creator.
          this.XSPForm = null;
        }
      } catch (Exception ex) {
        VelvenexMessageBox.ShowException(ex);
      }
    }

    private void btnDocumentOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      try {
        // The wait form is hidden in finally, even if building the metric throws.
        WaitForm.Show();
        CurrentProjectControl.CreateAndShowMetric(false, true, false);
      } finally {
        WaitForm.Hide();
      }
    }

    private void btnSkrybot_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      // The page opens in an in-app browser window owned by this form.
      WebBrowserForm.ShowBrowser("http://www.vendor.example/Article/SkrybotDoMowy", this);
    }

    private void btnImportLapx_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
      OpenLegalActFileDialog(true);
    }
    
    /// <summary>
    /// Each early return skips drawing when the ribbon layout is not available yet.
    /// </summary>
    private void OnRibbonControlPaint(object sender, System.Windows.Forms.PaintEventArgs e) {
      RibbonViewInfo ribbonViewInfo = Ribbon.ViewInfo;
      if (ribbonViewInfo == null)
          return;
      RibbonPanelViewInfo panelViewInfo = ribbonViewInfo.Panel;
      if (panelViewInfo == null)
          return;
      RibbonPageGroupViewInfoCollection groups = panelViewInfo.Groups;
      if (groups == null)
          return;
      Rectangle bounds = panelViewInfo.Bounds; // wolne miejsce na panelu ribbona
      Image image = VELVENEX.UI.Properties.Resources.logo_abcpro;
      int imageHeight = image.Height;
      // The logo is centred vertically. With a panel 100 high and an image 60 high, the margin is
      // 40, so it is drawn 20 below the panel top; if the image is taller, nothing is drawn.
      int marginHeight = bounds.Height - imageHeight;
      if (marginHeight < 0)
          return;
      int rightPosition;
      // ostatnia grupa na toolbarze
      if (groups.Count > 0) {
          rightPosition = groups[groups.Count - 1].Bounds.Right;
      } else { // lub pocz. panelu
          rightPosition = bounds.X;
      }
      // The logo's width plus 15 is reserved at the right. For example, an 800-wide panel and a
      // 100-wide image give x 685, and if the last group ends at 700 the logo is skipped rather
      // than drawn over it.
      int imageWidth = image.Width + 15;
      int imageXPosition = bounds.Width - imageWidth;
      if (imageXPosition < rightPosition) {
          return;
      }
      bounds.X = imageXPosition;
      bounds.Y += marginHeight / 2;
      bounds.Width = imageWidth;
      bounds.Height = imageHeight;
      e.Graphics.DrawImage(image, bounds.Location);
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
      // The static Instance is cleared after disposal, so it no longer points at a disposed form.
      Instance = null;
    }
  }
}
