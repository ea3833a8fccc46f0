/*
 * Builds and refreshes a strip docked at the top of the editor's main panel that shows the
 * document's title data and a button to view or change it. CreateNotifyPanel adds the empty,
 * hidden panel once. ShowOrHideNotifyPanel then reads a configuration, decides whether the file is
 * a consolidation, picks colours from the signed, frozen, tracking-changes and title-visibility
 * states, creates or updates the button and label, and makes the panel visible. It stores IsLocked
 * and Configuration, which btn_Click later reads to choose between the configuration dialog, a PDF
 * preview and editing the mark. The resize handlers keep the label sized beside the button.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using CommonShared;
using CommonShared.Extensions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
  public class NotifyPanelHelper : EditFormHelper
  {
    /// <summary>
    /// Copied from conf.Mark.IsLocked on each refresh; btn_Click reads it to decide what a click
    /// does.
    /// </summary>
    public bool IsLocked { get; private set; }
    /// <summary>
    /// Null until ShowOrHideNotifyPanel reads it from the file's XML, which happens only once the
    /// file exists on disk; while it is non-null it is not read again.
    /// </summary>
    public Solmeren.Common.Interfeces.LegalActEditorEnum? LegalActEditor { get; set; }

    /// <summary>
    /// Three-state cache: False means not yet evaluated. The first refresh that finds the panel
    /// replaces it with True or None, so later refreshes keep that first result.
    /// </summary>
    public BooleanValues IsConsolidationFile { get; private set; }

    /// <summary>
    /// The configuration last applied to the panel, passed to ZipxConfigurationForm by btn_Click;
    /// null until a refresh finds the panel.
    /// </summary>
    public IZipxConfiguration Configuration { get; private set; }

    public NotifyPanelHelper(EditorForm form) : base(form)
    {
      IsConsolidationFile = BooleanValues.False;
      LegalActEditor = null;
    }

    public void CreateNotifyPanel()
    {
      // The panel is looked up by name first, so repeated calls never add a second one.
      var panel = Form.GetControl<PanelControl>("NotifyPanel");
      if (panel.IsNull())
      {
        panel = new PanelControl
        {
          Dock = DockStyle.Top,
          BorderStyle = BorderStyles.NoBorder,
          Height = 27,
          Visible = false,
          Name = "NotifyPanel",
          Padding = new Padding(10, 5, 10, 5),
          Font = new Font(Form.Font.FontFamily, 9f)
        };
        // A double-click anywhere on the panel runs the same handler as the button.
        panel.DoubleClick += btn_Click;
        panel.ClientSizeChanged += panel_ClientSizeChanged;
        Form.panelMain.Controls.Add(panel);
      }
    }

    public void ShowOrHideNotifyPanel()
    {
      ShowOrHideNotifyPanel(Form.ZipxConf);
    }

    public void ShowOrHideNotifyPanel(IZipxConfiguration conf)
    {
      // The package is opened only while the editor is still unknown and the file exists, so a
      // new, unsaved document leaves LegalActEditor null.
      if (LegalActEditor == null && Form.FileName.FileExists())
      {
        using (var zf = ZipxFileController.Open(Form.FileName))
          LegalActEditor = Solmeren.Common.Interfeces.LegalActEditorEnumHelper.GetLegalActEditorEnum(zf.GetFileData(ZipxFiles.XML));
      }

      var panel = Form.GetControl<PanelControl>("NotifyPanel");
      if (panel.IsNotNull())
      {
        if (IsConsolidationFile == BooleanValues.False)
        {
          // The file counts as a consolidation when its external relations hold at least one
          // Unified link with Unspecified superiority. Otherwise it is set to None, which marks it
          // as evaluated but not a consolidation.
          if (conf.ExternalRelations.Links.Where(x => x.Name == Solmeren.Common.Enumerations.LegalAct.LegalActRelationType.Unified && x.Type == Solmeren.Common.Enumerations.SuperiorityType.Unspecified).Count() > 0)
          {
            IsConsolidationFile = BooleanValues.True;
          }
          else
          {
            IsConsolidationFile = BooleanValues.None;
          }
        }
        // This local snapshot drives all the colour choices below.
        bool isConsolidationFile = IsConsolidationFile == BooleanValues.True;

        // Precedence is signed, then frozen, then neither; within each, consolidation comes before
        // tracking changes. When the standard title is hidden, a separate palette applies and
        // tracking-changes mode is not checked.
        if (conf.Mark.FullTitle.Visible)
        {
          panel.LookAndFeel.UseDefaultLookAndFeel = false;

          if (conf.Mark.ConsolidationMark.IsNotNull() && conf.Mark.ConsolidationMark.Visible == true && IsConsolidationFile == BooleanValues.False)
            IsConsolidationFile = BooleanValues.True;

          // Used as the second gradient colour, or as the plain back colour, whenever tracking
          // changes is on.
          var trackingColor = Color.FromArgb(91, 127, 0);

          if (conf.Mark.IsSigned)
          {
            if (isConsolidationFile)
            {
              panel.Appearance.ForeColor = Color.White;
              panel.Appearance.BackColor = Color.FromArgb(159, 0, 0);
              panel.Appearance.BackColor2 = Color.FromArgb(104, 33, 122);
              // Two back colours with a horizontal gradient show the signed state and the
              // consolidation state at the same time.
              panel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            }
            else if (conf.UnitTrackingChanges.TrackingChangesMode)
            {
              panel.Appearance.ForeColor = Color.White;
              panel.Appearance.BackColor = Color.FromArgb(159, 0, 0);
              panel.Appearance.BackColor2 = trackingColor;
              panel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            }
            else
            {
              panel.Appearance.ForeColor = Color.White;
              panel.Appearance.BackColor = Color.FromArgb(159, 0, 0);
            }
          }
          else if (conf.Mark.IsFrozen)
          {
            if (isConsolidationFile)
            {
              panel.Appearance.ForeColor = Color.White;
              panel.Appearance.BackColor = Color.FromArgb(48, 48, 48);
              panel.Appearance.BackColor2 = Color.FromArgb(104, 33, 122);
              panel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            }
            else if (conf.UnitTrackingChanges.TrackingChangesMode)
            {
              panel.Appearance.ForeColor = Color.White;
              panel.Appearance.BackColor = Color.FromArgb(48, 48, 48);
              panel.Appearance.BackColor2 = trackingColor;
              panel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            }
            else
            {
              panel.Appearance.ForeColor = Color.White;
              panel.Appearance.BackColor = Color.FromArgb(48, 48, 48);
            }
          }
          else
          {
            if (isConsolidationFile)
            {
              panel.LookAndFeel.UseDefaultLookAndFeel = false;
              panel.Appearance.ForeColor = Color.FromArgb(251, 237, 255);
              panel.Appearance.BackColor = Color.FromArgb(104, 33, 122);
            }
            else if (conf.UnitTrackingChanges.TrackingChangesMode)
            {
              panel.Appearance.ForeColor = System.Drawing.Color.White;
              panel.Appearance.BackColor = trackingColor;
            }
            else
            {
              // With nothing signed, frozen, consolidated or tracked, the strip takes the current
              // skin colour and a text colour contrasted against it.
              var skinColor = VELVENEX.VelvenexBaseFormHelper.GetSkinColor(panel);
              panel.Appearance.ForeColor = VELVENEX.VelvenexBaseFormHelper.GetContrastedColor(skinColor);
              panel.Appearance.BackColor = skinColor;
            }
          }
        }
        else
        {
          if (conf.Mark.IsSigned)
          {
            if (isConsolidationFile)
            {
              panel.Appearance.ForeColor = Color.FromArgb(250, 230, 146);
              panel.Appearance.BackColor = Color.FromArgb(127, 0, 0);
              panel.Appearance.BackColor2 = Color.FromArgb(104, 33, 122);
              panel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            }
            else
            {
              panel.Appearance.ForeColor = Color.FromArgb(250, 230, 146);
              panel.Appearance.BackColor = Color.FromArgb(127, 0, 0);
            }
          }
          else if (conf.Mark.IsFrozen)
          {
            if (isConsolidationFile)
            {
              panel.Appearance.ForeColor = Color.FromArgb(250, 230, 146);
              panel.Appearance.BackColor = Color.FromArgb(10, 10, 10);
              panel.Appearance.BackColor2 = Color.FromArgb(104, 33, 122);
              panel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            }
            else
            {
              panel.Appearance.ForeColor = Color.FromArgb(250, 230, 146);
              panel.Appearance.BackColor = Color.FromArgb(10, 10, 10);
            }
          }
          else
          {
            // A hidden title that is neither signed nor frozen gets fixed colours, whether or not
            // the file is a consolidation.
            panel.LookAndFeel.UseDefaultLookAndFeel = false;
            panel.Appearance.ForeColor = Color.FromArgb(27, 41, 62);
            panel.Appearance.BackColor = Color.FromArgb(250, 230, 146);
          }
        }

        // The button is created on the first refresh and only updated afterwards. Its text is
        // "Pokaż" when the mark is locked or the free version runs, otherwise "Zmień", and its Tag
        // holds the lock state.
        var nline = panel.GetControl<SimpleButton>("NotifyPanelButton");
        if (nline.IsNull())
        {
          nline = new SimpleButton
          {
            Text = (conf.Mark.IsLocked || Form.IsFreeVersion == BooleanValues.True) ? "Pokaż" : "Zmień",
            Dock = DockStyle.Right,
            Tag = conf.Mark.IsLocked,
            Name = "NotifyPanelButton"
          };

          nline.Font = new Font(nline.Font.FontFamily, 9f);
          nline.Click += btn_Click;
          panel.Controls.Add(nline);
        }
        else
        {
          nline.Text = (conf.Mark.IsLocked || Form.IsFreeVersion == BooleanValues.True) ? "Pokaż" : "Zmień";
          nline.Tag = conf.Mark.IsLocked;
        }

        var nlbl = panel.GetControl<LabelControl>("NotifyPanelLabel");
        if (nlbl.IsNull())
        {
          // The width leaves room for the button plus 20 pixels; for example, a 600-wide panel
          // with an 80-wide button gives 500. The label is anchored rather than docked, so
          // panel_ClientSizeChanged recomputes its size.
          nlbl = new LabelControl
          {
            Dock = DockStyle.None,
            Anchor = AnchorStyles.Left | AnchorStyles.Right,
            Top = 0,
            Left = 10,
            Width = panel.Width - (nline.ClientSize.Width + 20),
            AutoSize = false,
            AutoSizeMode = LabelAutoSizeMode.None,
            BackColor = Color.Transparent,
            Name = "NotifyPanelLabel"
          };

          panel.Controls.Add(nlbl);
          nlbl.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
          nlbl.Appearance.TextOptions.VAlignment = VertAlignment.Center;
          nlbl.Font = new Font(nlbl.Font.FontFamily, 9f, FontStyle.Regular);
          nlbl.DoubleClick += btn_Click;
          nlbl.ClientSizeChanged += lbl_ClientSizeChanged;
        }

        // The text starts as the full title; the branches below may replace or prefix it with an
        // HTML warning.
        nlbl.Text = conf.Mark.FullTitle.GetFullTitleText();
        // White when locked or consolidated, otherwise dark blue; used only in the hidden-title
        // warning.
        string nlblcolor = (conf.Mark.IsLocked || isConsolidationFile) ? "#FFFFFF" : "#004A7F";
        // For a locked mark whose editor is not Unknown, the title is replaced by a warning naming
        // the editor and pointing to the PDF.
        if (conf.Mark.IsLocked && LegalActEditor != Solmeren.Common.Interfeces.LegalActEditorEnum.Unknown)
        {
          nlbl.AllowHtmlString = true;
          nlbl.Text = "<color=red><b>Uwaga!</b></color> " + LegalActEditor.GetDescription() + ". Sprawdź dokument PDF.";
        }
        else if (!conf.Mark.FullTitle.Visible)
        {
          // With the standard title hidden, the title is kept but prefixed with a warning in the
          // colour chosen above.
          nlbl.AllowHtmlString = true;
          nlbl.Text = "<color=red><b>Uwaga!</b></color> <color=" + nlblcolor + ">wyłączono standardową metrykę. Zadbaj o zgodność danych metrykowych</color> :: " + nlbl.Text;
        }

        nlbl.Tag = null;
        nlbl.ShrinkText();
        panel.Visible = true;

        // Stored after the content is set, so btn_Click acts on the state just displayed.
        IsLocked = conf.Mark.IsLocked;

        // Renames the first editor tab to the title type's description. Any exception here, such
        // as having no tab pages, is swallowed so that Configuration is still stored.
        try
        {
          var atextlp = conf.Mark.FullTitle.Type.GetDescription();
          if (atextlp != Form.EditorTabs.TabPages[0].Text)
          {
            Form.EditorTabs.TabPages[0].Text = atextlp;
          }
        }
        catch { }

        this.Configuration = conf;
      }
    }

    #region PANEL EVENTS

    /// <summary>
    /// Fits the label to the panel's full height and to the width left after the button and a
    /// 20-pixel margin; it does nothing until both child controls exist.
    /// </summary>
    private void panel_ClientSizeChanged(object sender, EventArgs e)
    {
      var panel = sender as Control;
      var btn = panel.GetControl<SimpleButton>("NotifyPanelButton");
      var lbl = panel.GetControl<LabelControl>("NotifyPanelLabel");
      if (lbl.IsNotNull() && btn.IsNotNull())
      {
        lbl.Width = panel.Width - (btn.ClientSize.Width + 20);
        lbl.Height = panel.Height;
      }
    }

    private void lbl_ClientSizeChanged(object sender, EventArgs e)
    {
      (sender as LabelControl).ShrinkText();
    }

    /// <summary>
    /// Shared by the button, panel and label. When locked, an Unknown editor opens the
    /// configuration dialog for the stored configuration and any other editor shows the PDF
    /// preview. When unlocked, the free version gets the configuration dialog and every other
    /// version edits the mark.
    /// </summary>
    private void btn_Click(object sender, EventArgs e)
    {
      if (IsLocked)
      {
        if (LegalActEditor == Solmeren.Common.Interfeces.LegalActEditorEnum.Unknown)
        {
          ZipxConfigurationForm.ShowConfiguration(Configuration, false,false,out _);
        }
        else
          Form.ExportFileHelper.ShowPdfPreview();
      }
      else
      {
        if (Form.IsFreeVersion == BooleanValues.True)
        {
          ZipxConfigurationForm.ShowConfiguration(Configuration, false, false, out _);
        }
        else
        {
          Form.EditMark();
        }
      }
    }

    #endregion
  }
}
