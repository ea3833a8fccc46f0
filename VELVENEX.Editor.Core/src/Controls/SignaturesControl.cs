/*
 * Shows the digital signatures of an electronically signed XML document as an HTML-formatted tree,
 * with a details grid for the selected signature. LoadData reads the signatures from Xml with
 * DigitalSignaturesHelper, adds a root node and then recursively adds one node per signature tree
 * item, storing each node's DigitalSignature in its Tag. A mouse-down on a tagged cell passes that
 * signature to LoadDetails, reveals the splitter and details group, and enables the toggle button.
 * The Signatures field set by LoadData is also read by GetCounterSignatureInfo. Toolbar and
 * group-header buttons do no work here; they only raise public events for the host.
 */
using Solmeren.Security.Forms.SignatureInfos;
using Solmeren.Security.SignatureInfos;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonsPanelControl;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.Controls
{
    /// <summary>
    /// UserControl that hosts the signature tree, the details grid and the toolbar; the host
    /// subscribes to its events to carry out the actions.
    /// </summary>
    public class SignaturesControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        ///  Zdarzenie kliknięcia na przycisk VerifySignatures
        /// </summary>
        public event EventHandler VerifySignatures;
        /// <summary>
        ///  Zdarzenie kliknięcia na przycisk SignatureInfo
        /// </summary>
        public event EventHandler SignatureInfo;
        /// <summary>
        ///  Zdarzenie kliknięcia na przycisk SignAgain
        /// </summary>
        public event EventHandler SignAgain;

        /// <summary>
        /// Raised by the "Uzupełnij datę i numer" toolbar button; the handler only forwards the
        /// click.
        /// </summary>
        public event EventHandler ChangeDateAndTime;

        /// <summary>
        /// Raised by the "Parafuj" and "Usuń parafki" buttons respectively.
        /// </summary>
        public event EventHandler InitialsSign;
        public event EventHandler RemoveInitials;

        /// <summary>
        /// Raised by the "Usuń podpisy" button.
        /// </summary>
        public event EventHandler RemoveSignatures;

        /// <summary>
        /// Raised by the PDF export button.
        /// </summary>
        public event EventHandler CreateSignatureInfoPdf;

        /// <summary>
        /// Informacje o podpisach
        /// </summary>
        private DigitalSignatures Signatures;
        /// <summary>
        /// Xml elektronicznego dokumentu
        /// </summary>
        public XElement Xml { get; private set; }

        /// <summary>
        /// Container created in InitializeComponent that owns the bar manager; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnVerifySignatures;
        private DevExpress.XtraBars.BarButtonItem btnSignAgain;
        private DevExpress.XtraBars.BarButtonItem btnChangeDateAndTime;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.GroupControl grSignatureDetails;
        private DevExpress.XtraGrid.GridControl gridSignatureDetails;
        private DevExpress.XtraGrid.Views.Grid.GridView viewSignatureDetails;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnValue;
        private DevExpress.XtraBars.BarButtonItem btnShowSignatureDetailsPanel;
        private DevExpress.XtraTreeList.TreeList tl;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit colNameMemo;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit colRichEdit;
        private DevExpress.XtraBars.BarToggleSwitchItem barToggleSwitchItem1;
        private DevExpress.XtraBars.BarButtonItem btnInitialsSign;
        private DevExpress.XtraBars.BarButtonItem btnRemoveInitials;
        private DevExpress.XtraBars.BarButtonItem btnRemoveSignatures;
        private DevExpress.XtraEditors.SplitterControl splitter;
        private DevExpress.XtraBars.BarButtonItem btnExportSignatureInfoPdf;

        /// <summary>
        /// Only reachable through the public constructor via this(). The tree handlers are attached
        /// after InitializeComponent because tl is created there.
        /// </summary>
        private SignaturesControl()
        {
            InitializeComponent();
            tl.NodeCellStyle += NodeCellStyle;
            tl.MouseDown += NodeMouseDown;
        }

        /// <summary>
        /// Obsługa zdarzenia kliknięcia na wiezel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NodeMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Ustalenie co który węzeł był kliknięty
            var tl = sender as TreeList;
            // Converts the mouse point into the tree element under it. Only a cell hit continues,
            // so clicks on expand buttons or empty space leave the details panel unchanged.
            var hit = tl.CalcHitInfo(e.Location);
            if (hit.HitInfoType == HitInfoType.Cell)
            {
                var node = hit.Node;
                // The root node created in LoadData has no Tag, so clicking it shows no details;
                // only signature nodes carry a DigitalSignature.
                if (node.IsNotNull() && node.Tag.IsNotNull())
                {
                    // Pokazanie szczegółów
                    LoadDetails(node.Tag as DigitalSignature);
                    // Pokazanie grupy z detalami
                    splitter.Visible = true;
                    // Setting Down on the next line raises DownChanged, which applies the same
                    // visibility again, so both paths stay consistent.
                    grSignatureDetails.Visible = true;
                    // Wciśnięcie przycisku
                    btnShowSignatureDetailsPanel.Down = true;
                    // The button is disabled in InitializeComponent until the first signature is
                    // clicked. From then on the user can hide and reshow the panel with it.
                    btnShowSignatureDetailsPanel.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Stylowanie węzłów drzewa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
        }

        /// <summary>
        /// Tworzenie nowego kontrolki jako argument przyjmujemy xml elekronicznie podpisanego dokumentu
        /// </summary>
        /// <param name="xml">Xml dokument elektronicznego pliku</param>
        public SignaturesControl(XElement xml)
            : this()
        {
            // Only stores the document; the tree stays empty until LoadData is called.
            Xml = xml;
        }

        /// <summary>
        /// Ładowanie danych o podpisach
        /// </summary>
        /// <param name="xml"></param>
        public void LoadData(XElement xml = null)
        {
            // A null argument keeps the stored Xml, so LoadData() with no argument rebuilds the
            // tree from the current document.
            if (xml.IsNotNull())
            {
                Xml = xml;
            }
            // With no document stored, the existing tree is left as it is.
            if (Xml.IsNotNull())
            {
                // Clearing first keeps repeated LoadData calls from duplicating nodes.
                tl.ClearNodes();
                // Tworzenie głównego węzła
                var rootNode = CreateNode("<b>Dokument podpisany elektronicznie</b>:");
                // Pobranie informacji o podpisach ze xml'a
                Signatures = DigitalSignaturesHelper.GetDigitalSignatures(Xml);
                // Signatures is overwritten even when the helper returns null; in that case only
                // the root node is shown.
                if (Signatures.IsNotNull())
                {
                    // Aktualizacja drzewa o podpisy
                    var collection = Signatures.GetDigitalSignatureTreeItems();
                    // Signature nodes hang under the root, so ExpandAll afterwards opens every
                    // level.
                    LoadTree(rootNode, collection);
                }
                // Rozwijanie drzewa
                tl.ExpandAll();
            }
        }

        /// <summary>
        /// Wyświetlanie informacji o podpisie w postaci drzewa
        /// </summary>
        /// <param name="root"></param>
        /// <param name="tree"></param>
        private void LoadTree(TreeListNode root, List<DigitalSignatureTreeItem> tree)
        {
            // Depth-first recursion: each item's node becomes the parent for its own Items, so
            // countersignatures appear nested under the signature they belong to.
            foreach (var item in tree)
            {
                var ds = item.Signature;
                // The text is HTML because colName uses colRichEdit with DocumentFormat.Html.
                var nodeName = "<b>" + ds.CnSubjectName + "</b>";
                nodeName += "<br/>" + ds.CommitmentTypeIndication;
                // A signature without date and number gets only that label. A whole-document label
                // goes only to a non-countersignature that has a date and number. A
                // countersignature gets its own label below, so one marked WithoutDateAndNumber
                // shows both the "bez daty i numeru" and "Kontrasygnata" lines.
                if (ds.WithoutDateAndNumber)
                {
                    nodeName += "<br/><span style='color: green;'>Podpis bez daty i numeru</span>";
                }
                else if (!ds.IsCounterSignature)
                {
                    nodeName += "<br/><span style='color: green;'>Podpis całego dokumentu</span>";
                }
                if (ds.IsCounterSignature)
                {
                    nodeName += "<br/><span style='color: green;'>Kontrasygnata</span>";
                }
                // Date and time use the current culture's short formats.
                nodeName += "<br/>" + ds.SigningTime.ToShortDateString() + " " + ds.SigningTime.ToShortTimeString();
                var node = CreateNode(nodeName, root);
                // The Tag is what NodeMouseDown reads back to fill the details grid.
                node.Tag = ds;

                if (item.Items.Count > 0)
                {
                    LoadTree(node, item.Items);
                }
            }
        }

        /// <summary>
        /// Wyświetlenie szczegółów
        /// </summary>
        /// <param name="ds"></param>
        private void LoadDetails(DigitalSignature ds)
        {
            // A null signature leaves the grid showing the previous rows.
            if (ds.IsNotNull())
            {
                // Lista szczegółów
                var items = new List<DetailsModel> { new DetailsModel { Name = "Wystawiony dla", Value = "" } };
                foreach (var item in ds.X509SubjectName)
                {
                    // Each subject key is trimmed and passed through translateKey; unknown keys
                    // appear as they are. Each value has the @"\;" text passed to Remove and is
                    // then trimmed.
                    items.Add(new DetailsModel { Name = translateKey(item.Key.Trim()), Value = item.Value.Remove(@"\;").Trim() });
                }

                items.Add(new DetailsModel { Name = "Wystawiony przez", Value = "" });
                foreach (var item in ds.X509IssuerName)
                {
                    items.Add(new DetailsModel { Name = translateKey(item.Key.Trim()), Value = item.Value.Remove(@"\;").Trim() });
                }

                items.Add(new DetailsModel { Name = "Inne", Value = "" });
                items.Add(new DetailsModel { Name = "Data podpisania", Value = string.Format("{0} {1}", ds.SigningTime.ToShortDateString(), ds.SigningTime.ToShortTimeString()) });
                // GetCounterSignatureInfo decides between the whole-document and countersignature
                // wording.
                items.Add(new DetailsModel { Name = "Zakres podpisu", Value = GetCounterSignatureInfo(ds) });
                items.Add(new DetailsModel { Name = "Typ zobowiązania", Value = ds.CommitmentTypeIndication });

                // Assigning a new source replaces all previous rows. The read-only wrapper matches
                // the view's ReadOnly setting.
                gridSignatureDetails.DataSource = items.AsReadOnly();
            }
        }

        /// <summary>
        /// Pobranie informacji o zakresie podpisu (tylko dla kontrasygnat)
        /// </summary>
        /// <param name="ds">Informacja o podpisie</param>
        /// <returns></returns>
        private string GetCounterSignatureInfo(DigitalSignature ds)
        {
            // Stays empty only when ds is null, since otherwise one of the two branches below
            // assigns a label.
            var info = string.Empty;
            if (ds.IsNotNull())
            {
                // Applies only to a countersignature with a parent element. The parent is found in
                // Signatures.DigitalSignatureCollection by matching the "Id" attribute of
                // DSSignatureElement, and the first match wins if Ids repeat. This relies on
                // Signatures having been set by LoadData.
                if (ds.IsCounterSignature && ds.ParentDSSignatureElement.IsNotNull())
                {
                    var sign = Signatures.DigitalSignatureCollection.Where(x => x.DSSignatureElement.IsNotNull() && x.DSSignatureElement.Attribute("Id").Value()
                        .Equals(ds.ParentDSSignatureElement.Attribute("Id").Value())).FirstOrDefault();
                    
                    // The label follows the parent's flag. For example, a countersignature whose
                    // parent lacks date and number reads "Kontrasygnata (Bez daty i numeru)",
                    // whatever its own flag is.
                    if (sign.IsNotNull())
                        info = sign.WithoutDateAndNumber ? "Kontrasygnata (Bez daty i numeru)" : "Cały dokument";
                }
                // Fallback when ds is not a countersignature or no parent matched: the signature's
                // own WithoutDateAndNumber flag picks the label.
                if (info.IsNullOrEmpty())
                    info = ds.WithoutDateAndNumber ? "Kontrasygnata (Bez daty i numeru)" : "Cały dokument";
            }            

            return info;
        }

        /// <summary>
        /// Tłumaczenie DN
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        private string translateKey(string keyName)
        {
            var value = keyName;
            switch (keyName)
            {
                case "CN":
                    value = "Nazwa";
                    break;
                case "C":
                    value = "Kod kraju";
                    break;
                case "ST":
                    value = "Województwo";
                    break;
                case "L":
                    value = "Miejscowość";
                    break;
                case "SERIALNUMBER":
                    value = "Identyfikator";
                    break;
                case "O":
                    value = "Organizacja";
                    break;
                case "SURNAME":
                    value = "Nazwisko";
                    break;
                case "GIVENNAME":
                    value = "Imię";
                    break;
                case "STREET":
                    value = "Ulica";
                    break;
                case "OU":
                    value = "Jednostka organizacyjna";
                    break;
                case "2.5.4.4":
                    value = "Nazwisko";
                    break;
                case "2.5.4.42":
                    value = "Imiona";
                    break;
                case "2.5.4.97":
                case "2.5.4.5":
                    value = "Identyfikator";
                    break;
                case "2.5.4.16":
                    value = "Adres";
                    break;
                case "2.5.4.17":
                    value = "Kod pocztowy";
                    break;
                default:
                    break;
            }
            return value;
        }

        /// <summary>
        /// Tworzenie węzła w drzewie
        /// </summary>
        /// <param name="name">Nazwa węzła</param>
        /// <param name="parentNode">Węzeł względny</param>
        /// <returns>Utworzony węzeł</returns>
        private TreeListNode CreateNode(string name, TreeListNode parentNode = null)
        {
            // Each call wraps a single append in its own unbound-load block, so every CreateNode
            // adds exactly one node.
            tl.BeginUnboundLoad();
            TreeListNode node = null;
            // node is always null, so a missing parent makes the new node top-level, as for the
            // root in LoadData.
            var newnode = tl.AppendNode(new object[] { name }, parentNode.IsNull() ? node : parentNode);
            tl.EndUnboundLoad();
            return newnode;
        }

        /// <summary>
        /// Wyświetlenie informacji o podpisie po kliknięciu na przycisk
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnShowSignatureDetailsPanel_DownChanged(object sender, ItemClickEventArgs e)
        {
            // Mirrors the toggle's state. It also runs when Down is set in code by NodeMouseDown
            // or by the Close header button.
            splitter.Visible = btnShowSignatureDetailsPanel.Down;
            grSignatureDetails.Visible = btnShowSignatureDetailsPanel.Down;
        }

        /// <summary>
        /// Obsługa zdarzeń kliknięcia na guzik chromu nagłówka grupy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GrSignatureDetails_CustomButtonClick(object sender, BaseButtonEventArgs e)
        {
            // The two header buttons are told apart by the Tag strings "Close" and "SignatureInfo"
            // given to them in InitializeComponent; changing those strings breaks this dispatch.
            // Close hides the panel and releases the toggle, which stays enabled.
            if (e.Button.Properties.Tag.ToString().Equals("Close"))
            {
                splitter.Visible = false;
                grSignatureDetails.Visible = false;
                btnShowSignatureDetailsPanel.Down = false;
            }
            else if (e.Button.Properties.Tag.ToString().Equals("SignatureInfo"))
            {
                // Forwards the group control as sender with the header-button arguments; nothing
                // happens without subscribers.
                if (SignatureInfo.IsNotNull())
                    SignatureInfo(sender, e);
            }
        }

        /// <summary>
        /// Obsługa zdarzenia kliknięcia na przycisk weryfikacji podpisów.
        /// Wywoływane jest zdarzenie VerifySignatures, jeżeli są do niego podłączone zdarzenia.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnVerifySignatures_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each toolbar handler forwards its sender and arguments unchanged. With no
            // subscribers the click does nothing.
            if (VerifySignatures.IsNotNull())
                VerifySignatures(sender, e);
        }

        /// <summary>
        /// Obsługa zdarzenia kliknięcia na przycisk do ponownego podpisania
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSignAgain_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (SignAgain.IsNotNull())
                SignAgain.Invoke(sender, e);
        }

        private void BtnChangeDateAndTime_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ChangeDateAndTime.IsNotNull())
                ChangeDateAndTime(sender, e);
        }

        private void BtnInitialsSign_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (InitialsSign.IsNotNull())
                InitialsSign(sender, e);
        }

        private void BtnRemoveInitials_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (RemoveInitials.IsNotNull())
                RemoveInitials(sender, e);
        }

        private void BtnRemoveSignatures_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (RemoveSignatures.IsNotNull())
                RemoveSignatures(sender, e);
        }

        /// <summary>
        /// Rysowanie wiersza z informacjami o podpisie w grupie Informacje o podpisie.
        /// <para>Zastosowano pogrubienie dla wiersza bez wartości.</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewSignatureDetails_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Rows come from the DetailsModel list bound in LoadDetails; the null check covers
            // handles that map to no row.
            var row = viewSignatureDetails.GetRow(e.RowHandle) as DetailsModel;
            if (row.IsNotNull() && row.Value.IsNullOrEmpty())
            {
                // Builds a bold variant of the row's current font rather than a fixed font, so the
                // size and family are kept.
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Grid row model; the property names must match the FieldName values "Name" and "Value" of
        /// gridColumnName and gridColumnValue, or the columns stay empty.
        /// </summary>
        private class DetailsModel
        {
            public string Name { get; set; }
            public string Value { get; set; }
        }

        private void btnExportSignatureInfoPdf_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CreateSignatureInfoPdf.IsNotNull())
                CreateSignatureInfoPdf(sender, e);
        }

        /// <summary>
        /// Zwolnienie zasobów
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the bar manager created with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every handler in this class. MaxItemId 9 is one past the
        /// highest bar item Id (8). barToggleSwitchItem1 is registered with the manager but not
        /// linked into bar1, so it is not shown. The tree's single column edits through colRichEdit
        /// in HTML format, which renders the markup from LoadTree. The grid and splitter start
        /// hidden and dock to the bottom below the tree.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignaturesControl));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnVerifySignatures = new DevExpress.XtraBars.BarButtonItem();
            this.btnSignAgain = new DevExpress.XtraBars.BarButtonItem();
            this.btnChangeDateAndTime = new DevExpress.XtraBars.BarButtonItem();
            this.btnInitialsSign = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveInitials = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveSignatures = new DevExpress.XtraBars.BarButtonItem();
            this.btnShowSignatureDetailsPanel = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportSignatureInfoPdf = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barToggleSwitchItem1 = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.grSignatureDetails = new DevExpress.XtraEditors.GroupControl();
            this.gridSignatureDetails = new DevExpress.XtraGrid.GridControl();
            this.viewSignatureDetails = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tl = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colRichEdit = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.colNameMemo = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.splitter = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grSignatureDetails)).BeginInit();
            this.grSignatureDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSignatureDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSignatureDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colRichEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colNameMemo)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager.DockControls.Add(this.standaloneBarDockControl1);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnVerifySignatures,
            this.btnSignAgain,
            this.btnChangeDateAndTime,
            this.barToggleSwitchItem1,
            this.btnShowSignatureDetailsPanel,
            this.btnInitialsSign,
            this.btnRemoveInitials,
            this.btnRemoveSignatures,
            this.btnExportSignatureInfoPdf});
            this.barManager.MaxItemId = 9;
            // 
            // bar1
            // 
            this.bar1.BarName = "Menu";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(2230, 154);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnVerifySignatures, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnSignAgain, "", true, true, true, 0, (System.Drawing.Image)null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnChangeDateAndTime, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInitialsSign),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemoveInitials),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemoveSignatures),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnShowSignatureDetailsPanel, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportSignatureInfoPdf)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar1.Text = "Menu";
            // 
            // btnVerifySignatures
            // 
            this.btnVerifySignatures.Caption = "Weryfikuj podpisy";
            this.btnVerifySignatures.Description = "Weryfikuj podpisy elektroniczne złożone pod tym dokumentem";
            this.btnVerifySignatures.Glyph = ((System.Drawing.Image)(resources.GetObject("btnVerifySignatures.Glyph")));
            this.btnVerifySignatures.Id = 0;
            this.btnVerifySignatures.Name = "btnVerifySignatures";
            this.btnVerifySignatures.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnVerifySignatures_ItemClick);
            // 
            // btnSignAgain
            // 
            this.btnSignAgain.Caption = "Podpisz ponownie";
            this.btnSignAgain.Description = "Złóż kolejny podpis pod dokumentem";
            this.btnSignAgain.Glyph = ((System.Drawing.Image)(resources.GetObject("btnSignAgain.Glyph")));
            this.btnSignAgain.Id = 1;
            this.btnSignAgain.Name = "btnSignAgain";
            this.btnSignAgain.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnSignAgain_ItemClick);
            // 
            // btnChangeDateAndTime
            // 
            this.btnChangeDateAndTime.Caption = "Uzupełnij datę i numer";
            this.btnChangeDateAndTime.Description = "Uzupełnij datę i numer";
            this.btnChangeDateAndTime.Glyph = ((System.Drawing.Image)(resources.GetObject("btnChangeDateAndTime.Glyph")));
            this.btnChangeDateAndTime.Id = 2;
            this.btnChangeDateAndTime.Name = "btnChangeDateAndTime";
            this.btnChangeDateAndTime.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnChangeDateAndTime_ItemClick);
            // 
            // btnInitialsSign
            // 
            this.btnInitialsSign.Caption = "Parafuj";
            this.btnInitialsSign.Glyph = ((System.Drawing.Image)(resources.GetObject("btnInitialsSign.Glyph")));
            this.btnInitialsSign.Id = 5;
            this.btnInitialsSign.Name = "btnInitialsSign";
            this.btnInitialsSign.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnInitialsSign_ItemClick);
            // 
            // btnRemoveInitials
            // 
            this.btnRemoveInitials.Caption = "Usuń parafki";
            this.btnRemoveInitials.Description = "Usuń parafki";
            this.btnRemoveInitials.Glyph = ((System.Drawing.Image)(resources.GetObject("btnRemoveInitials.Glyph")));
            this.btnRemoveInitials.Id = 6;
            this.btnRemoveInitials.Name = "btnRemoveInitials";
            this.btnRemoveInitials.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnRemoveInitials_ItemClick);
            // 
            // btnRemoveSignatures
            // 
            this.btnRemoveSignatures.Caption = "Usuń podpisy";
            this.btnRemoveSignatures.Glyph = ((System.Drawing.Image)(resources.GetObject("btnRemoveSignatures.Glyph")));
            this.btnRemoveSignatures.Id = 7;
            this.btnRemoveSignatures.Name = "btnRemoveSignatures";
            this.btnRemoveSignatures.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnRemoveSignatures_ItemClick);
            // 
            // btnShowSignatureDetailsPanel
            // 
            this.btnShowSignatureDetailsPanel.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.btnShowSignatureDetailsPanel.Caption = "Pokazuj panel z informacjami o podpisie";
            this.btnShowSignatureDetailsPanel.Enabled = false;
            this.btnShowSignatureDetailsPanel.Glyph = ((System.Drawing.Image)(resources.GetObject("btnShowSignatureDetailsPanel.Glyph")));
            this.btnShowSignatureDetailsPanel.Id = 4;
            this.btnShowSignatureDetailsPanel.Name = "btnShowSignatureDetailsPanel";
            this.btnShowSignatureDetailsPanel.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnShowSignatureDetailsPanel_DownChanged);
            // 
            // btnExportSignatureInfoPdf
            // 
            this.btnExportSignatureInfoPdf.Caption = "Utwórz plik PDF z informacją o podpisach";
            this.btnExportSignatureInfoPdf.Glyph = global::VELVENEX.Editor.Core.Properties.Resources.pdf_file_16;
            this.btnExportSignatureInfoPdf.Id = 8;
            this.btnExportSignatureInfoPdf.Name = "btnExportSignatureInfoPdf";
            this.btnExportSignatureInfoPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExportSignatureInfoPdf_ItemClick);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.AutoSize = true;
            this.standaloneBarDockControl1.CausesValidation = false;
            this.standaloneBarDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.standaloneBarDockControl1.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            this.standaloneBarDockControl1.Size = new System.Drawing.Size(354, 31);
            this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 626);
            this.barDockControlBottom.Size = new System.Drawing.Size(354, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 626);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(354, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 626);
            // 
            // barToggleSwitchItem1
            // 
            this.barToggleSwitchItem1.Caption = "Pokaż informacje o podpisie";
            this.barToggleSwitchItem1.Id = 3;
            this.barToggleSwitchItem1.Name = "barToggleSwitchItem1";
            // 
            // grSignatureDetails
            // 
            this.grSignatureDetails.Controls.Add(this.gridSignatureDetails);
            this.grSignatureDetails.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Szczegóły", ((System.Drawing.Image)(resources.GetObject("grSignatureDetails.CustomHeaderButtons"))), -1, DevExpress.XtraEditors.ButtonPanel.ImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, (DevExpress.Utils.SuperToolTip)null, true, false, true, null, "SignatureInfo", -1),
            new DevExpress.XtraEditors.ButtonsPanelControl.GroupBoxButton("Zamknij", ((System.Drawing.Image)(resources.GetObject("grSignatureDetails.CustomHeaderButtons1"))), -1, DevExpress.XtraEditors.ButtonPanel.ImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", false, -1, true, (DevExpress.Utils.SuperToolTip)null, true, false, true, null, "Close", -1)});
            this.grSignatureDetails.CustomHeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.grSignatureDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grSignatureDetails.Location = new System.Drawing.Point(0, 276);
            this.grSignatureDetails.Name = "grSignatureDetails";
            this.grSignatureDetails.Size = new System.Drawing.Size(354, 350);
            this.grSignatureDetails.TabIndex = 22;
            this.grSignatureDetails.Text = "Informacje o podpisie";
            this.grSignatureDetails.Visible = false;
            this.grSignatureDetails.CustomButtonClick += new DevExpress.XtraBars.Docking2010.BaseButtonEventHandler(this.GrSignatureDetails_CustomButtonClick);
            // 
            // gridSignatureDetails
            // 
            this.gridSignatureDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSignatureDetails.Location = new System.Drawing.Point(2, 29);
            this.gridSignatureDetails.MainView = this.viewSignatureDetails;
            this.gridSignatureDetails.Name = "gridSignatureDetails";
            this.gridSignatureDetails.Size = new System.Drawing.Size(350, 319);
            this.gridSignatureDetails.TabIndex = 0;
            this.gridSignatureDetails.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSignatureDetails});
            // 
            // viewSignatureDetails
            // 
            this.viewSignatureDetails.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnName,
            this.gridColumnValue});
            this.viewSignatureDetails.GridControl = this.gridSignatureDetails;
            this.viewSignatureDetails.Name = "viewSignatureDetails";
            this.viewSignatureDetails.OptionsBehavior.AutoPopulateColumns = false;
            this.viewSignatureDetails.OptionsBehavior.ReadOnly = true;
            this.viewSignatureDetails.OptionsCustomization.AllowColumnMoving = false;
            this.viewSignatureDetails.OptionsCustomization.AllowColumnResizing = false;
            this.viewSignatureDetails.OptionsCustomization.AllowFilter = false;
            this.viewSignatureDetails.OptionsCustomization.AllowGroup = false;
            this.viewSignatureDetails.OptionsCustomization.AllowQuickHideColumns = false;
            this.viewSignatureDetails.OptionsCustomization.AllowSort = false;
            this.viewSignatureDetails.OptionsFind.AllowFindPanel = false;
            this.viewSignatureDetails.OptionsView.ShowColumnHeaders = false;
            this.viewSignatureDetails.OptionsView.ShowDetailButtons = false;
            this.viewSignatureDetails.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.viewSignatureDetails.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.viewSignatureDetails.OptionsView.ShowGroupPanel = false;
            this.viewSignatureDetails.OptionsView.ShowIndicator = false;
            this.viewSignatureDetails.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.ViewSignatureDetails_RowStyle);
            // 
            // gridColumnName
            // 
            this.gridColumnName.Caption = "Nazwa";
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.OptionsColumn.AllowEdit = false;
            this.gridColumnName.OptionsColumn.AllowFocus = false;
            this.gridColumnName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnName.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnName.OptionsColumn.AllowMove = false;
            this.gridColumnName.OptionsColumn.AllowShowHide = false;
            this.gridColumnName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnName.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnName.OptionsColumn.ReadOnly = true;
            this.gridColumnName.OptionsColumn.TabStop = false;
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 0;
            this.gridColumnName.Width = 100;
            // 
            // gridColumnValue
            // 
            this.gridColumnValue.Caption = "Wartość";
            this.gridColumnValue.FieldName = "Value";
            this.gridColumnValue.Name = "gridColumnValue";
            this.gridColumnValue.OptionsColumn.AllowEdit = false;
            this.gridColumnValue.OptionsColumn.AllowFocus = false;
            this.gridColumnValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnValue.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnValue.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnValue.OptionsColumn.AllowMove = false;
            this.gridColumnValue.OptionsColumn.AllowShowHide = false;
            this.gridColumnValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnValue.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnValue.OptionsColumn.ReadOnly = true;
            this.gridColumnValue.OptionsColumn.TabStop = false;
            this.gridColumnValue.Visible = true;
            this.gridColumnValue.VisibleIndex = 1;
            this.gridColumnValue.Width = 150;
            // 
            // tl
            // 
            this.tl.Appearance.Row.Options.UseTextOptions = true;
            this.tl.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.tl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tl.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName});
            this.tl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tl.Location = new System.Drawing.Point(0, 31);
            this.tl.Name = "tl";
            this.tl.OptionsBehavior.Editable = false;
            this.tl.OptionsBehavior.ReadOnly = true;
            this.tl.OptionsCustomization.AllowBandMoving = false;
            this.tl.OptionsCustomization.AllowBandResizing = false;
            this.tl.OptionsCustomization.AllowColumnMoving = false;
            this.tl.OptionsCustomization.AllowQuickHideColumns = false;
            this.tl.OptionsView.AllowHtmlDrawHeaders = true;
            this.tl.OptionsView.ShowColumns = false;
            this.tl.OptionsView.ShowHorzLines = false;
            this.tl.OptionsView.ShowIndicator = false;
            this.tl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.colRichEdit,
            this.colNameMemo});
            this.tl.Size = new System.Drawing.Size(354, 240);
            this.tl.TabIndex = 23;
            // 
            // colName
            // 
            this.colName.AppearanceCell.Options.UseTextOptions = true;
            this.colName.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.colName.Caption = "Nazwa";
            this.colName.ColumnEdit = this.colRichEdit;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 280;
            // 
            // colRichEdit
            // 
            this.colRichEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.colRichEdit.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this.colRichEdit.Name = "colRichEdit";
            this.colRichEdit.ReadOnly = true;
            this.colRichEdit.ShowCaretInReadOnly = false;
            // 
            // colNameMemo
            // 
            this.colNameMemo.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.colNameMemo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.colNameMemo.Name = "colNameMemo";
            this.colNameMemo.ReadOnly = true;
            this.colNameMemo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter.Location = new System.Drawing.Point(0, 271);
            this.splitter.LookAndFeel.SkinName = "Seven Classic";
            this.splitter.LookAndFeel.UseDefaultLookAndFeel = false;
            this.splitter.MinSize = 200;
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(354, 5);
            this.splitter.TabIndex = 28;
            this.splitter.TabStop = false;
            this.splitter.Visible = false;
            // 
            // SignaturesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tl);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.grSignatureDetails);
            this.Controls.Add(this.standaloneBarDockControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Name = "SignaturesControl";
            this.Size = new System.Drawing.Size(354, 626);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grSignatureDetails)).EndInit();
            this.grSignatureDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSignatureDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSignatureDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colRichEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colNameMemo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
