/*
 * Builds a settings window: a header panel on top and a DevExpress BackstageViewControl whose tabs
 * each hold one settings card. Cards are created when their tabs are added, but each card is kept
 * in the tab's Tag and is put into the tab's content control only the first time that tab is
 * selected. The tabs that need the legislative bodies list share one list from a single service
 * call. They are dropped and rebuilt whenever the bodies card reports a change, and they are left
 * out entirely if that call throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using VELVENEX.Configuration;
using VELVENEX.Editor.Sollalor.Controls;
using VELVENEX.Editor.Sollalor.Controls.SettingsControls;
using VELVENEX.Editor.Sollalor.Properties;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService;
using VELVENEX.Editor.Services.DALDADOR.Services.LegalProjectsService;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;


namespace VELVENEX.Editor.Sollalor.Forms
{
  internal class SettingsForm : XtraForm
  {
    private IContainer components;
    private HelpProvider helpProvider1;
    private PanelControl pnlBottom;
    private SimpleButton btnCancel;
    private Panel pnlTop;
    private BackstageViewControl backstageViewControl;

    #region [ Properties ]

    public SollalorHeaderControl Header { get; private set; }

    #endregion

    public SettingsForm(Institution institution)
    {
      // Must run first: it creates pnlTop and backstageViewControl, which the lines below use. The
      // title it sets is replaced on the next line.
      InitializeComponent();

      Text = "Ustawienia Bazy Aktów Własnych";


      Icon = Resources.SOLLALOR_ikona16x16;
      Header = new SollalorHeaderControl(institution) { Dock = DockStyle.Fill };
      pnlTop.Controls.Add(Header);

      AddButtons();
    }

    private void AddButtons()
    {
      // SelectedChanged is not yet handled when AddButton selects this tab, so item_Click is
      // called directly to put the first card on screen.
      item_Click(AddButton("Dane teleadresowe", true, new AddressCard() { Dock = DockStyle.Fill }));
      AddButton("Nagłówek portalu", false, new PortalHeaderCard() { Dock = DockStyle.Fill });
      // The keyword editing tab appears only when settings data exists and allows keyword editing.
      if (ConfigFile.GetSollalorSettingsData() != null && ConfigFile.GetSollalorSettingsData().CanEditKeywords)
      {
        AddButton("Edycja haseł skorowidza", false, new KeywordsEditCard() { Dock = DockStyle.Fill });
      }
      GenerateLegislativeBodiesTabs();   
    }

    private void GenerateLegislativeBodiesTabs()
    {
      try
      {

        // One read-only snapshot is passed to all four cards below, so they work from the same
        // list of bodies.
        var legislativeBodies = LegalActsServiceProxy.Instance.GetLegislativeBodies().ToList().AsReadOnly();

        AddButton("Zbiory aktów prawnych", false, new ActCollectionSettingsCard(LegalActCollectionType.Zbiory_aktów_prawnych, legislativeBodies) { Dock = DockStyle.Fill });
        AddButton("Zbiory projektów aktów prawnych", false, new ActCollectionSettingsCard(LegalActCollectionType.Zbiory_projektów_aktów, legislativeBodies) { Dock = DockStyle.Fill });
        AddButton("Kadencje organów wydających", false, new TermsManagerCard(legislativeBodies) { Dock = DockStyle.Fill });

        LegislativeBodiesCard legislativeBodiesCard = new LegislativeBodiesCard(legislativeBodies) { Dock = DockStyle.Fill };
        // A change reported by this card removes and rebuilds all four tabs built here.
        legislativeBodiesCard.LegislativeBodiesChanged += legislativeBodiesCard_OnSuccess;
        AddButton("Organy wydające", false, legislativeBodiesCard);
      }
      catch (Exception)
      {
        //nie dodajemy zakładek jesli nie mamy tych danych
      }
    }

    private BackstageViewTabItem AddButton(string text, bool isDown, ISettingsCard card)
    {
      return AddButton(text, isDown, card, new Padding(5, 0, 0, 0));
    }

    private BackstageViewTabItem AddButton(string text, bool isDown, ISettingsCard card, Padding padding)
    {
      BackstageViewTabItem item = new BackstageViewTabItem
      {
        Caption = text,
        ContentControl = new BackstageViewClientControl()
        {
          Padding = padding,
          BackColor = Color.White,
        },
        Tag = card
      };

      backstageViewControl.Items.Add(item);

      if (isDown)
        backstageViewControl.SelectedTab = item;


      // The handler is attached after the selection above, so that initial selection does not
      // attach the card by itself.
      item.SelectedChanged += item_SelectedChanged;

      return item;
    }

    void item_SelectedChanged(object sender, BackstageViewItemEventArgs e)
    {
      item_Click(e.Item as BackstageViewTabItem);
    }

    void item_Click(BackstageViewTabItem tab)
    {
      // Attaches the card only while the content control is empty, so reselecting a tab reuses the
      // card already shown.
      if (tab != null && tab.ContentControl.Controls.Count == 0)
      {
        ISettingsCard card = tab.Tag as ISettingsCard;
        tab.ContentControl.Controls.Add(card as UserControl);
      }
    }

    private void legislativeBodiesCard_OnSuccess(object sender, EventArgs e)
    {
      List<BackstageViewTabItem> itemsForRemove = new List<BackstageViewTabItem>();
      // Matching items are collected first and removed in a second loop, so the collection is not
      // modified while it is being enumerated.
      foreach (BackstageViewTabItem item in backstageViewControl.Items)
      {
        if (item.Tag is LegislativeBodiesCard || item.Tag is TermsManagerCard || item.Tag is ActCollectionSettingsCard)
        {
          itemsForRemove.Add(item);
        }
      }

      foreach (var item in itemsForRemove)
      {
        backstageViewControl.Items.Remove(item);
      }

      // The rebuilt tabs are appended at the end, with the bodies tab last. For example, 3 fixed
      // tabs plus 4 rebuilt gives 7 items, and index 6 reselects the bodies tab.
      GenerateLegislativeBodiesTabs();
      backstageViewControl.SelectedTabIndex = backstageViewControl.Items.Count - 1;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// pnlBottom is hidden, so the close button is not shown.
    /// </summary>
    private void InitializeComponent()
    {
      helpProvider1 = new HelpProvider();
      pnlBottom = new PanelControl();
      btnCancel = new SimpleButton();
      pnlTop = new Panel();
      backstageViewControl = new BackstageViewControl();
      ((ISupportInitialize)pnlBottom).BeginInit();
      pnlBottom.SuspendLayout();
      SuspendLayout();
      // 
      // pnlBottom
      // 
      pnlBottom.BorderStyle = BorderStyles.NoBorder;
      pnlBottom.Controls.Add(btnCancel);
      pnlBottom.Dock = DockStyle.Bottom;
      pnlBottom.Location = new Point(0, 509);
      pnlBottom.Name = "pnlBottom";
      pnlBottom.Size = new Size(1039, 43);
      pnlBottom.TabIndex = 20;
      pnlBottom.Visible = false;
      // 
      // btnCancel
      // 
      btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new Point(960, 15);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new Size(75, 23);
      btnCancel.TabIndex = 1;
      btnCancel.TabStop = false;
      btnCancel.Text = "Zamknij";
      btnCancel.Click += btnCancel_Click;
      // 
      // pnlTop
      // 
      pnlTop.Dock = DockStyle.Top;
      pnlTop.Location = new Point(0, 0);
      pnlTop.Name = "pnlTop";
      pnlTop.Size = new Size(1039, 100);
      pnlTop.TabIndex = 0;
      // 
      // backstageViewControl
      // 
      backstageViewControl.ColorScheme = RibbonControlColorScheme.Yellow;
      backstageViewControl.Dock = DockStyle.Fill;
      backstageViewControl.Location = new Point(0, 100);
      backstageViewControl.Name = "backstageViewControl";
      backstageViewControl.SelectedTab = null;
      backstageViewControl.Size = new Size(1039, 409);
      backstageViewControl.TabIndex = 2;
      // 
      // SettingsForm
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(1039, 552);
      Controls.Add(backstageViewControl);
      Controls.Add(pnlBottom);
      Controls.Add(pnlTop);
      Name = "SettingsForm";
      ShowIcon = false;
      ShowInTaskbar = false;
      Text = "Ustawienia portalu";
      ((ISupportInitialize)pnlBottom).EndInit();
      pnlBottom.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
