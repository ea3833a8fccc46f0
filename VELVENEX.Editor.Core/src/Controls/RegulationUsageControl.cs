/*
 * Shows a document's legal basis and its related acts as two read-only trees, and opens details
 * when a cell in a tree is clicked. LoadRegulationsAndUsages reads both lists from
 * Control.ZipxConf.ExternalRelations and builds nodes through CreateNode and the recursive
 * AddArtNode. Each node is tagged with the act, unit or package object it shows, and
 * NodeCellStyle, the tooltip handler and TreeList_MouseDown later read those tags back. Clicks in
 * the second column are dispatched by tag type to decision or similar-act windows, to ShowUnit, or
 * to NavigateSipUrl. The add, delete and update actions call LegalisController asynchronously,
 * rebuild a tree in the continuation, write the new data back into ZipxConf and set
 * Control.Modified.
 */
namespace VELVENEX.Editor.Core.Controls
{
    using Solmeren.Common.Enumerations;
    using Solmeren.Extensions.Json;
    using Solmeren.Zipx.Package.Properties.RelationsElements;
    using CommonShared.Enumerations;
    using CommonShared.Extensions;
    using CommonShared.Models.Recognition;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking2010;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.ButtonsPanelControl;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using VELVENEX.Editor.Common;
    using VELVENEX.Legalis;
    using VELVENEX.Legalis.Controllers;
    using VELVENEX.Editor.Core.Common;
    using VELVENEX.Editor.Core.Forms;
    using VELVENEX.Editor.Core.Forms.Spartakus;
    using VELVENEX.Editor.Core.Properties;
    using Legislator.Configuration.Controllers;
    using Legislator.DependencyInjection;
    using Legislator.Forms.Controllers;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class RegulationUsageControl : XtraUserControl
    {
        #region Variables

        /// <summary>
        /// Kontroler do obsługi okien
        /// </summary>
        private readonly IMessageBoxControllerSingleton MessageBoxController;

        /// <summary>
        /// Kontroler do obsługi pliku logu
        /// </summary>
        private readonly ILogFileControllerSingleton LogFileController;

        /// <summary>
        /// Kontroler do obsługi pliku konfiguracyjnego
        /// </summary>
        private readonly IConfigFileControllerSingleton ConfigFileController;

        /// <summary>
        /// Kontroler do obsługi dostępu VELVENEX.Legalis
        /// </summary>
        private readonly ICurrentLegalRegulationsControllerSingleton LegalisController;

        /// <summary>
        /// Kontroler ze wspólnymi funkcjami podstawy prawnej i odwołań
        /// </summary>
        private readonly IRegulationAndUsagesController RegulationAndUsagesController;

        /// <summary>
        /// Used twice: as the first-column text of every decision-package node, and as the key
        /// NodeCellStyle compares display text against to make those labels bold. Changing the
        /// value changes both together.
        /// </summary>
        private const string RN = "Rozstrz. Nadz. (Dz.Urz.)";
        /// <summary>
        /// Used twice: as the first-column text of every similar-acts package node, and as the text
        /// NodeCellStyle matches to bold it. A unit whose own Display equalled this text would be
        /// bolded too.
        /// </summary>
        private const string AP = "Podobne (Dz.Urz.)";
        #endregion

        /// <summary>
        /// Set from GetDocumentDate at the start of each LoadRegulationsAndUsages call. Nothing in
        /// this class reads it back.
        /// </summary>
        public DateTime CurrentDate { get; private set; }

        /// <summary>
        /// Set once by the public constructor. Its ZipxConf is both the source and the destination
        /// of all tree data, and its Modified flag is raised after every edit. Almost every method
        /// dereferences it, so it must be set before any loading or button use.
        /// </summary>
        public EditorControl Control { get; private set; }

        #region Events

        /// <summary>
        /// Raised by the search button after that button has been disabled and the progress bar
        /// shown. They stay in that state until the owner calls EndSomeTask.
        /// </summary>
        public event EventHandler LegalBasisReloadButtonClicked;

        /// <summary>
        /// Raised with the bar button's own sender and arguments. The control does nothing else on
        /// this click, so all rebuild logic belongs to the subscriber.
        /// </summary>
        public event EventHandler LegalBasisRebuildButtonClicked;

        /// <summary>
        /// Raised with the bar button's own sender and arguments. Adding the act to the legal basis
        /// is left entirely to the subscriber.
        /// </summary>
        public event EventHandler LegalBasisAddActButtonClicked;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the designer components first, so toolTipController exists before its event is
        /// hooked below.
        /// </summary>
        private RegulationUsageControl()
        {
            // Inicjuj
            this.InitializeComponent();

            // Odczytaj kontrolery
            this.MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();
            // The log and config controllers are taken from the message box controller's chain
            // rather than resolved separately. This is why the message box controller must be
            // resolved first.
            this.LogFileController = this.MessageBoxController.LogFileController;
            this.ConfigFileController = this.LogFileController.ConfigFileController;
            this.LegalisController = DependencyInjectionController.Instance.GetInstance<ICurrentLegalRegulationsControllerSingleton>();
            // A new instance is created for each control and shares the log and Legalis
            // controllers. It is used only through GetZipxMetadata, which turns a full-check
            // result into the metadata the trees show.
            this.RegulationAndUsagesController = new RegulationAndUsagesController(this.LogFileController, this.LegalisController);

            // Dodaj eventy
            this.toolTipController.GetActiveObjectInfo += this.ToolTipController_GetActiveObjectInfo;
            // Needed because the tooltips built in ToolTipController_GetActiveObjectInfo carry
            // <color=...> markup, which would otherwise appear as literal text.
            this.toolTipController.AllowHtmlText = true;
        }
        /// <summary>
        /// Chains to the private constructor, so the designer components and controllers already
        /// exist when the editor is assigned.
        /// </summary>
        public RegulationUsageControl(EditorControl control) : this()
        {
            // Ustaw
            this.Control = control;
        }
        #endregion

        #region Methods

        #region Obsługa zdarzeń

        /// <summary>
        /// Blokuje przycisk wyszukaj na czas zapytania
        /// </summary>
        public void BeginSomeTask()
        {
            // Both checks only change state that differs, so calling this several times in a row
            // has the same effect as calling it once.
            this.SafeInvoke(x =>
            {
                if(x.btnSearchAgain.Enabled)
                {
                    x.btnSearchAgain.Enabled = false;
                }

                if(!x.progressBar.Visible)
                {
                    x.progressBar.Visible = true;
                }
            });
        }

        /// <summary>
        /// Odblokowuje przycisk wyszukaj po zakończeniu zapytania
        /// </summary>
        public void EndSomeTask()
        {
            // Re-enables search and hides progress no matter what state they are in. It also
            // expands the whole main tree, so nodes loaded during the task show fully opened.
            this.SafeInvoke(x =>
            {
                x.tl.ExpandAll();
                x.btnSearchAgain.Enabled = true;
                x.progressBar.Visible = false;
            });
        }

        /// <summary>
        /// Wczytuje informacje o rozstrzygnięciach i odwołaniach do aktów prawnych
        /// </summary>
        public void LoadRegulationsAndUsages()
        {
            // Odczytaj podstawę prawną
            var legalBasis = Control.ZipxConf.ExternalRelations.SolmerenLegalBasis.LegalBasisActsTree;
            // Refreshed on every load so that CurrentDate follows the document's title date, or
            // the current time when that date is empty.
            this.CurrentDate = this.GetDocumentDate();

            // Sprawdź
            if (legalBasis.IsNotNull() && legalBasis.Count > 0)
            {
                // Oczyść
                this.tl.Nodes.Clear();

                // Dodaj root do drzewa
                foreach (SolmerenLegalBasisAct actInfo in legalBasis)
                {
                    // A null parent makes each act a top-level node in the tree.
                    TreeListNode rootNode = null;
                    // An act counts as internal when it is flagged so or has no ExternalActInfo.
                    // Such an act shows an empty second column instead of the arrow, and all of
                    // its units inherit this flag through AddArtNode.
                    bool internalAct = actInfo.IsInternal || actInfo.ExternalActInfo.IsNull();
                    // No tree list is passed, so CreateNode targets the main tree tl.
                    TreeListNode regulationNode = this.CreateNode(actInfo.Display, internalAct ? "" : "→", rootNode);
                    // This tag is what the tooltip, the cell styling, the click dispatch and
                    // GetLegalisRelation read back, so every act node must carry its
                    // SolmerenLegalBasisAct.
                    regulationNode.Tag = actInfo;

                    // Dodaj dane o rozstrzygnięciach i odwołaniach
                    foreach (SolmerenLegalBasisUnit artInfo in actInfo)
                    {
                        // Units are added in enumeration order, and each call recursively adds
                        // that unit's packages and nested units beneath it.
                        this.AddArtNode(internalAct, regulationNode, artInfo);
                    }
                }
            }

            // The main tree above is cleared only when the legal basis has acts, so an empty or
            // null basis leaves whatever nodes tl already had. The same holds here for
            // tlAdditionalLinks.
            if (this.Control.ZipxConf.ExternalRelations.AdditionalLinks.IsNotNull() &&
                this.Control.ZipxConf.ExternalRelations.AdditionalLinks.Count > 0)
            {
                // Oczyść
                this.tlAdditionalLinks.Nodes.Clear();

                // Dodaj root do drzewa
                foreach (SolmerenLegalBasisAct actInfo in this.Control.ZipxConf.ExternalRelations.AdditionalLinks)
                {
                    // Built the same way as the main tree, except that every call passes
                    // tlAdditionalLinks explicitly.
                    TreeListNode rootNode = null;
                    bool internalAct = actInfo.IsInternal || actInfo.ExternalActInfo.IsNull();
                    TreeListNode regulationNode = this.CreateNode(actInfo.Display, internalAct ? "" : "→", rootNode, this.tlAdditionalLinks);
                    regulationNode.Tag = actInfo;

                    // Dodaj dane o rozstrzygnięciach i odwołaniach
                    foreach (SolmerenLegalBasisUnit artInfo in actInfo)
                    {
                        this.AddArtNode(internalAct, regulationNode, artInfo, this.tlAdditionalLinks);
                    }
                }

                // Expanded here because EndSomeTask only expands the main tree.
                this.tlAdditionalLinks.ExpandAll();
                // Pressing the toggle raises BtnAdditionalLinks_DownChanged, which shows the
                // splitter and the related-acts panel whenever related acts exist.
                this.btnAdditionalLinks.Down = true;
            }
        }

        /// <summary>
        /// Dodaje element artykułu do drzewa
        /// </summary>
        /// <param name="internalAct">Czy akt wewnętrzny</param>
        /// <param name="node">Węzeł</param>
        /// <param name="artInfo">Dane o artykule</param>
        /// <param name="treeList">Kontrolka do użycia</param>
        private void AddArtNode(bool internalAct, TreeListNode node, SolmerenLegalBasisUnit artInfo, TreeList treeList = null)
        {
            // Utwórz node
            TreeListNode article = this.CreateNode(artInfo.Display,
                (internalAct || artInfo.Status == LegalActUnitStatus.NotFound) ? "" : "→",
                node,
                treeList);
            // The node just created shows an arrow only when the act is external and the unit
            // status is not NotFound. Its tag is what ShowUnit, the tooltip and
            // GetNodeBySipSolmerenId rely on.
            article.Tag = artInfo;

            // Dodaj info o artykule
            if (artInfo.Package.IsNotNull())
            {
                // The second column holds the package's TotalCount turned into text; for example,
                // a count of 7 shows as "7" in the hyperlink cell.
                TreeListNode artNode = this.CreateNode(RegulationUsageControl.AP, artInfo.Package.TotalCount, article, treeList);
                // The package itself is the tag, so a click on its count is dispatched by
                // TreeList_MouseDown according to the tag's type.
                artNode.Tag = artInfo.Package;
            }

            // Dodaj info o rozstrzygnięciu
            if (artInfo.DecisionPackage.IsNotNull())
            {
                // Added after the similar-acts node, so under each unit the order is similar acts,
                // then decisions, then nested units.
                TreeListNode artDecNode = this.CreateNode(RegulationUsageControl.RN, artInfo.DecisionPackage.TotalCount, article, treeList);
                // The decision package is the tag, so TreeList_MouseDown can see its Type and open
                // the decisions window.
                artDecNode.Tag = artInfo.DecisionPackage;
            }

            // Dodaj potencjalne elementy uszczegóławiające
            if (artInfo.Count > 0)
            {
                // Nested units hang under this unit's node and receive the same internalAct flag.
                // The recursion goes as deep as the unit hierarchy does.
                foreach (SolmerenLegalBasisUnit artDInfo in artInfo)
                {
                    // Passes treeList on unchanged, so a whole subtree always lands in the same
                    // control as its act.
                    this.AddArtNode(internalAct, article, artDInfo, treeList);
                }
            }
        }

        /// <summary>
        /// Finds the first node, main tree first, whose tag is a unit with the given SIP id. It
        /// returns null when neither tree has one. ShowUnit calls it only with a nonzero id.
        /// </summary>
        private TreeListNode GetNodeBySipSolmerenId(int id)
        {
            // FindNode walks all nodes, so a unit nested at any depth is found, not only top-level
            // ones.
            TreeListNode node = this.tl.FindNode(n =>
                n.Tag is SolmerenLegalBasisUnit ur &&
                ur.SolmerenSipId == id
            );

            // The related-acts tree is searched only when the main tree had no match and it has
            // nodes, so a unit present in both trees resolves to its main-tree node.
            if (node.IsNull() && this.tlAdditionalLinks.Nodes.Count > 0)
            {
                node = this.tlAdditionalLinks.FindNode(n =>
                    n.Tag is SolmerenLegalBasisUnit ur &&
                    ur.SolmerenSipId == id
                );
            }

            // Null when neither tree has a unit with this id, for example after the trees were
            // rebuilt without that unit.
            return node;
        }

        /// <summary>
        /// Tworzy element w drzewie
        /// </summary>
        /// <param name="name">Nazwa elementu</param>
        /// <param name="link">Odwołanie</param>
        /// <param name="parentNode">Element nadrzędny</param>
        /// <param name="treeList">Kontrolka do użycia</param>
        /// <returns>Element w drzewie</returns>
        private TreeListNode CreateNode(string name, object link = null, TreeListNode parentNode = null, TreeList treeList = null)
        {
            // Odczytaj kontrolkę
            if(treeList.IsNull())
            {
                // Callers that omit the tree list always write into the main tree.
                treeList = this.tl;
            }

            // Dodaj
            treeList.BeginUnboundLoad();
            // A null parent appends the node at the root level.
            TreeListNode nullNode = null;
            // The values follow the column order Name then Count. A null link becomes an empty
            // string, and anything else is shown through ToString, such as "→" or a package count.
            TreeListNode node = treeList.AppendNode(
                new object[] { name, link.IsNull() ? string.Empty : link.ToString() },
                parentNode.IsNull() ? nullNode : parentNode);
            // Each node gets its own BeginUnboundLoad/EndUnboundLoad pair, so every appended node
            // ends the unbound load at once.
            treeList.EndUnboundLoad();

            // Zwróć węzeł
            return node;
        }
        /// <summary>
        /// Zdarzenie przycisku: Wyszukaj
        /// </summary>
        /// <param name="sender">Obiekt wywołujący</param>
        /// <param name="e">Parametry zdarzenia</param>
        private void btnSearchAgain_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Wykonaj
            this.SafeInvoke(x =>
            {
                // Blokuj kontrolkę
                x.btnSearchAgain.Enabled = false;
                // Shown before the event is raised, so the subscriber starts with the button
                // disabled and progress visible. EndSomeTask undoes both.
                x.progressBar.Visible = true;

                // Zgłoś zdarzenie
                if (x.LegalBasisReloadButtonClicked.IsNotNull())
                {
                    // Without subscribers the button stays disabled and the progress bar stays
                    // visible, because only EndSomeTask restores them.
                    x.LegalBasisReloadButtonClicked.Invoke(sender, e);
                }
            });
        }

        /// <summary>
        /// Zdarzenie przycisku: Odbuduj
        /// </summary>
        /// <param name="sender">Obiekt wywołujący</param>
        /// <param name="e">Parametry zdarzenia</param>
        private void btnRebuildLegalBasis_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Wykonaj
            this.SafeInvoke(x =>
            {
                // Zgłoś zdarzenie
                if (x.LegalBasisRebuildButtonClicked.IsNotNull())
                {
                    // Does nothing when there are no subscribers.
                    x.LegalBasisRebuildButtonClicked.Invoke(sender, e);
                }
            });
        }

        /// <summary>
        /// Zdarzenie przycisku: Dodaj
        /// </summary>
        /// <param name="sender">Obiekt wywołujący</param>
        /// <param name="e">Parametry zdarzenia</param>
        private void btnAddLegalBasis_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Wykonaj
            this.SafeInvoke(x =>
            {
                // Zgłoś zdarzenie
                if (x.LegalBasisAddActButtonClicked.IsNotNull())
                {
                    // Does nothing when there are no subscribers.
                    x.LegalBasisAddActButtonClicked.Invoke(sender, e);
                }
            });
        }

        /// <summary>
        /// Podpowiedzi do elementów
        /// </summary>
        /// <param name="sender">Obiekt wywołujący</param>
        /// <param name="e">Parametry zdarzenia</param>
        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Odczytaj kontrolkę
            if (e.SelectedControl.Name == this.tl.Name)
            {
                // Only the main tree is matched by name, so tlAdditionalLinks shares this tooltip
                // controller but never gets a tooltip from this handler.
                TreeListHitInfo hitInfo = this.tl.CalcHitInfo(e.ControlMousePosition);
                // Both a node and a column are needed; hovering empty space or the tree header
                // sets no tooltip.
                if (hitInfo.Node.IsNotNull() && hitInfo.Column.IsNotNull())
                {
                    // Acts always get a tooltip, headed by the act's title.
                    if (hitInfo.Node.Tag is SolmerenLegalBasisAct)
                    {
                        // Read once here and then used for both the title and the status line
                        // below.
                        SolmerenLegalBasisAct item = hitInfo.Node.Tag as SolmerenLegalBasisAct;

                        // Utwórz wiadomość
                        SuperToolTip superTip = new SuperToolTip { AllowHtmlText = DefaultBoolean.True };
                        // Title first, then a separator, then one colored line.
                        superTip.Items.AddTitle(item.Title);

                        // Sprawdź czy akt jest nieznany legalis'owi
                        if (item.Status != SIPLegalActStatus.Current)
                        {
                            // Any status other than Current shows Display in red, without
                            // consulting GetColor.
                            superTip.Items.AddSeparator();
                            // Red is given by name, unlike the "R, G, B" form GetColor returns.
                            superTip.Items.Add($"<color=Red>{item.Display}</color>");
                        }
                        else
                        {
                            // Current acts take both the color and the text from GetColor.
                            superTip.Items.AddSeparator();
                            // Filled by GetColor's out parameter before the interpolated string
                            // reads it.
                            string str;
                            // GetColor returns "R, G, B"; for example, a current external act with
                            // no listed relation kind keeps Color.Black and gives "<color=0, 0,
                            // 0>" around its status display name.
                            superTip.Items.Add($"<color={this.GetColor(item, out str)}>{str}</color>");
                        }

                        // Przypisz
                        ToolTipControlInfo info = new ToolTipControlInfo { SuperTip = superTip, Object = item, AllowHtmlText = DefaultBoolean.True };

                        // Ustaw
                        e.Info = info;
                    }
                    else if (hitInfo.Node.Tag is SolmerenLegalBasisUnit)
                    {
                        // Units get a tooltip only when their status is not Current, so current
                        // units show none.
                        SolmerenLegalBasisUnit item = hitInfo.Node.Tag as SolmerenLegalBasisUnit;

                        // Utwórz wiadomość
                        if (item.Status != LegalActUnitStatus.Current)
                        {
                            // Unlike the act tooltip, HTML is not switched on here for this
                            // SuperToolTip; only the controller's AllowHtmlText applies.
                            SuperToolTip superTip = new SuperToolTip();
                            // The title holds the unit mark and, on a second line, the status
                            // description.
                            superTip.Items.AddTitle($"{item.FullUnitMark}\r\n{ item.Status.GetDescription() }");
                            superTip.Items.AddSeparator();
                            // The unit's Display is shown in red, matching the red text
                            // NodeCellStyle gives non-current units.
                            superTip.Items.Add($"<color=Red>{item.Display}</color>");

                            // Przypisz
                            ToolTipControlInfo info = new ToolTipControlInfo { SuperTip = superTip, Object = item };

                            // Ustaw
                            e.Info = info;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Odczytuje kolor na podstawie flagi akt jako string
        /// </summary>
        /// <param name="info">Informacje o akcie</param>
        /// <param name="description">Opis akt</param>
        /// <returns>Kolor</returns>
        private string GetColor(SolmerenLegalBasisAct info, out string description)
        {
            // Ustaw
            description = string.Empty;

            // Sprawdź
            if (info.IsNotNull())
            {
                // Ustaw
                description = info.Status.GetDisplayName();

                // Sprawdź status aktu
                if (info.Status == SIPLegalActStatus.InProgress)
                {
                    // Pobierz koler
                    description = "Wersja oczekująca";
                    // InProgress returns at once, so the internal flag and relation kind never
                    // change its color or its fixed description.
                    Color color = "#006400".FromHex();

                    // Zwróć
                    return string.Format("{0}, {1}, {2}", color.R, color.G, color.B);
                }

                // Domyślny
                Color col = Color.Black;

                // Sprawdź czy jest wewnętrzny
                if (info.IsInternal)
                {
                    // The internal flag overrides the status display name, but only until the
                    // relation-kind switch below.
                    description = "Akt wewnętrzny";
                    // Gray for internal acts, the same value NodeCellStyle uses for their first
                    // column.
                    col = "#636363".FromHex();
                }

                // Sprawdzaj czy akt jest powiązany z dokumentem
                switch (info.RelationKind)
                {
                    // A listed relation kind overrides both the internal description and the
                    // internal color; for example, an internal MainAct ends as "Akt nadrzędny"
                    // with the MainAct color.
                    case LegalBasisRelationKind.InConnectionWith:
                        description = "Akt w związku";
                        col = "#685E34".FromHex();
                        break;
                    // Each case sets the description and the color together, and they must match
                    // the colors in NodeCellStyle so the tooltip and the tree cell agree.
                    case LegalBasisRelationKind.MainAct:
                        description = "Akt nadrzędny";
                        col = "#57007F".FromHex();
                        break;
                    case LegalBasisRelationKind.ExecuteAct:
                        description = "Akt wykonujący";
                        col = "#756A7C".FromHex();
                        break;
                    case LegalBasisRelationKind.AmendmentAct:
                        description = "Akt zmieniający";
                        col = "#B200FF".FromHex();
                        break;
                    // Any other relation kind keeps the status or internal result set above.
                    default:
                        break;
                }

                // Zwróć
                return string.Format("{0}, {1}, {2}", col.R, col.G, col.B);
            }

            // Zwróć domyślny
            return "Black";
        }

        /// <summary>
        /// Styl komórek
        /// </summary>
        /// <param name="sender">Obiekt wywołujący</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Sprawdź czy element to wzmianki
            if (e.Node.GetDisplayText(0).Equals(RegulationUsageControl.RN) ||
                e.Node.GetDisplayText(0).Equals(RegulationUsageControl.AP))
            {
                // Sprawdź czy to pierwsza kolumna
                if (e.Column.AbsoluteIndex == 0)
                {
                    // Package labels are recognized only by their text matching RN or AP, and only
                    // the name column is bolded.
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
            }

            // Sprawdź czy to akt legislacyjny
            if (e.Node.Tag is SolmerenLegalBasisAct)
            {
                // Acts are styled in layers. InProgress colors every cell, then the name column
                // gets its font and, from a listed relation kind, a color of its own.
                SolmerenLegalBasisAct info = e.Node.Tag as SolmerenLegalBasisAct;

                // Sprawdź czy wykryte
                if (info.IsNotNull())
                {
                    // Sprawdź typ
                    if (info.Status == SIPLegalActStatus.InProgress)
                    {
                        // Ustaw kolor
                        e.Appearance.ForeColor = "#006400".FromHex();
                    }

                    // Sprawdź czy to numer
                    if (e.Column.AbsoluteIndex == 0)
                    {
                        // Sprawdź czy jest wewnętrzny
                        if (info.IsInternal)
                        {
                            // Internal acts are bold and gray; external acts are bold and
                            // underlined instead.
                            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                            // The gray set here can still be replaced by the relation-kind color
                            // just below.
                            e.Appearance.ForeColor = "#636363".FromHex();
                        }
                        else
                        {
                            // Underline marks an external act; its second column holds the arrow
                            // that opens the act's link.
                            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold | FontStyle.Underline);
                        }

                        // Sprawdzaj czy akt jest powiązany z dokumentem
                        switch (info.RelationKind)
                        {
                            // Runs after the InProgress and internal colors, so for an InProgress
                            // MainAct the name cell gets the MainAct color while its arrow cell
                            // keeps the InProgress green.
                            case LegalBasisRelationKind.InConnectionWith:
                                e.Appearance.ForeColor = "#685E34".FromHex();
                                break;
                            case LegalBasisRelationKind.MainAct:
                                e.Appearance.ForeColor = "#57007F".FromHex();
                                break;
                            case LegalBasisRelationKind.ExecuteAct:
                                e.Appearance.ForeColor = "#756A7C".FromHex();
                                break;
                            case LegalBasisRelationKind.AmendmentAct:
                                e.Appearance.ForeColor = "#B200FF".FromHex();
                                break;
                            // Unlisted kinds keep whatever color was set earlier, or the default.
                            default:
                                break;
                        }
                    }
                }
            }
            else if (e.Node.Tag is SolmerenLegalBasisUnit)
            {
                // Units are colored across all columns, but only when their status is not Current.
                SolmerenLegalBasisUnit info = e.Node.Tag as SolmerenLegalBasisUnit;

                // Sprawdź czy wykryte i nie obowiązuje
                if (info.IsNotNull() && info.Status != LegalActUnitStatus.Current)
                {
                    // Ustaw kolor
                    e.Appearance.ForeColor = "#FF0000".FromHex();
                }
            }
        }

        /// <summary>
        /// Odczytuje informację o relacji
        /// </summary>
        /// <param name="node">Węzeł</param>
        /// <returns>Wskazany akt</returns>
        private SolmerenLegalBasisAct GetLegalisRelation(TreeListNode node)
        {
            // Sprawdź
            if (node.IsNotNull())
            {
                // Sprawdź czy do kliknięcia jest akt
                if (node.Tag is SolmerenLegalBasisAct)
                {
                    // Returns the node's own act when it has one, so an act node resolves to
                    // itself.
                    return node.Tag as SolmerenLegalBasisAct;
                }

                // Sprawdź czy jest element wyżej
                if (node.ParentNode.IsNotNull())
                {
                    // Climbs one parent at a time until an act is found. A node with no act above
                    // it returns null.
                    return this.GetLegalisRelation(node.ParentNode);
                }
            }

            // Status domyślny
            return null;
        }

        /// <summary>
        /// Odczytuje informację o relacji
        /// </summary>
        /// <param name="node">Węzeł</param>
        /// <returns>Wskazany akt</returns>
        private SolmerenLegalBasisUnit GetLegalisRelationArticle(TreeListNode node)
        {
            // Sprawdź
            if (node.IsNotNull())
            {
                // Sprawdź czy do kliknięcia jest akt
                if (node.Tag is SolmerenLegalBasisUnit)
                {
                    // Returns the node's own unit when it has one; a package node resolves to the
                    // unit it hangs under.
                    return node.Tag as SolmerenLegalBasisUnit;
                }

                // Sprawdź czy jest element wyżej
                if (node.ParentNode.IsNotNull())
                {
                    // Recurses upward, so a nested unit returns itself and not its parent unit.
                    return this.GetLegalisRelationArticle(node.ParentNode);
                }
            }

            // Status domyślny
            return null;
        }

        /// <summary>
        /// Wczytuje informacje o rozstrzygnięciach
        /// </summary>
        /// <param name="node">Wyszukany węzeł</param>
        private void ShowDecisionsLegalActsInfo(TreeListNode node)
        {
            // Odczytaj 
            SolmerenSimilarLegalActUnit artInfo = node.Tag as SolmerenSimilarLegalActUnit;
            // The act and unit above the clicked package are passed on to identify and open the
            // window.
            SolmerenLegalBasisAct relationInfo = this.GetLegalisRelation(node);
            // For a package node this is the unit directly above it.
            SolmerenLegalBasisUnit articleInfo = this.GetLegalisRelationArticle(node);

            // Sprawdź czy element zawiera rozstrzygnięcia
            if (artInfo.IsNotNull())
            {
                // An open decisions window for the same act and unit is reused instead of being
                // opened a second time.
                Form form = this.MainForm();
                if (form.IsNotNull())
                {
                    // The first MDI child that is a decisions form and whose Check accepts this
                    // act and unit is chosen.
                    Form child = form.MdiChildren.Where(x => x is SpartakusDecisionsForm && (x as SpartakusDecisionsForm).Check(relationInfo, articleInfo)).FirstOrDefault();
                    if (child.IsNotNull())
                    {
                        // Activating it and returning means no new request is made for an act and
                        // unit already shown.
                        child.Activate();
                        // Returns before opening any new form.
                        return;
                    }
                }

                // Pobierz dane z serwera Spartakusa
                SpartakusDecisionsForm f = SpartakusDecisionsForm.ShowDecisionsLegalActs(relationInfo, articleInfo, artInfo);
            }
        }

        /// <summary>
        /// Wczytuje informacje o podobnych
        /// </summary>
        /// <param name="node">Wyszukany węzeł</param>
        private void ShowSimilarLegalActsInfo(TreeListNode node)
        {
            // Odczytaj 
            SolmerenSimilarLegalActUnit artInfo = node.Tag as SolmerenSimilarLegalActUnit;
            // Resolved the same way as for decisions: the nearest act and unit above the package
            // node.
            SolmerenLegalBasisAct relationInfo = this.GetLegalisRelation(node);
            SolmerenLegalBasisUnit articleInfo = this.GetLegalisRelationArticle(node);

            // Sprawdź czy element zawiera rozstrzygnięcia
            if (artInfo.IsNotNull())
            {
                // Reuse works as for decisions, except that it searches similar-acts forms.
                Form form = this.MainForm();
                if (form.IsNotNull())
                {
                    // Chooses the first open similar-acts form whose Check accepts this act and
                    // unit.
                    Form child = form.MdiChildren.Where(x => x is SpartakusLegalActsForm && (x as SpartakusLegalActsForm).Check(relationInfo, articleInfo)).FirstOrDefault();
                    if (child.IsNotNull())
                    {
                        // A reused form keeps whatever handlers it had; the ZipxFileDownloaded
                        // wiring below runs only for new forms.
                        child.Activate();
                        // Returns before a new form is created.
                        return;
                    }
                }

                // Pobierz dane z serwera Spartakusa
                SpartakusLegalActsForm f = SpartakusLegalActsForm.ShowSimilarLegalActs(relationInfo, articleInfo, artInfo);
                // Only when this control sits inside a NavigatePanelControl does a downloaded file
                // get handed to that panel's frm_ZipxFileDownloaded.
                NavigatePanelControl parent = this.GetParentControl<NavigatePanelControl>();
                if (parent.IsNotNull())
                {
                    // Subscribed after the form is shown, once for each new form.
                    f.ZipxFileDownloaded += new EventHandler(parent.frm_ZipxFileDownloaded);
                }
            }
        }

        /// <summary>
        /// Przenosi do SIP'a od Legalisa
        /// </summary>
        /// <param name="node">Węzeł</param>
        private void ShowUnit(TreeListNode node)
        {
            // Uruchom
            this.progressBar.Visible = true;

            // Odczytaj
            SolmerenLegalBasisAct ust = this.GetLegalisRelation(node);
            // The clicked node's own unit is used, while ust comes from the nearest act above it,
            // for the window caption.
            SolmerenLegalBasisUnit art = node.Tag as SolmerenLegalBasisUnit;

            // Open observatory windows carry the article's SolmerenSipId in Tag, so a window already
            // showing this article is reused. An id of 0 means the article has no SIP identity and
            // is never matched.
            if (art.SolmerenSipId != 0 && this.MainForm().MdiChildren.Count() > 1)
            {
                // Open windows are matched by their Tag turned into an int. This search runs only
                // when there is more than one MDI child.
                Form child = this.MainForm().MdiChildren
                    .Where(x => x.Tag.IsNotNull() &&
                    x.Tag.ToInt() == art.SolmerenSipId
                )
                .FirstOrDefault();

                // A match hides the progress bar and brings that window forward, without fetching
                // again.
                if (child.IsNotNull())
                {
                    this.progressBar.Visible = false;
                    // Activated before returning, so no second window opens for the same article.
                    child.Activate();
                    return;
                }
            }

            // Pobierz z cache zawartość
            string html = art.GetHtml();
            // Cached HTML opens a window at once. Otherwise the code fetches by SIP id, falls back
            // to the link, or throws.
            if (html.IsNotNullOrEmpty())
            {
                // Utwórz form
                Form form = this.CreateWebBrowserForm(html, $"Obserwatorium Zmian Prawa :: {ust.PublishNumber} {art.Display}", art.Link);
                // Hidden before the window is shown, because ShowDialog in popup mode blocks until
                // the window is closed.
                progressBar.Visible = false;

                // Sprawdź jaki tryb otwierania
                if (this.ConfigFileController.ConfigFile.EditorSettings.OpenObservatoryInPopup)
                {
                    // Dodaj info o Solmeren'ID
                    form.Tag = art.SolmerenSipId;
                    // A popup is shown with ShowDialog and has no MDI parent, so the MdiChildren
                    // search above never finds it.
                    form.MinimizeBox = false;
                    // Together with MinimizeBox this leaves the modal window only its close button
                    // among those two.
                    form.MaximizeBox = false;

                    // Pokaż okno
                    form.ShowDialog();
                }
                else
                {
                    // Okno podrzędne
                    form.MdiParent = this.MainForm();

                    // Dodaj info o Solmeren'ID
                    form.Tag = art.SolmerenSipId;

                    // Pokaż okno
                    form.Show();
                }
            }
            else
            {
                // Sprawdź czy dostępny jest solmeren id
                if (art.SolmerenSipId != 0)
                {
                    // The dark-mode flag is derived from the active skin and passed in both flag
                    // positions of the request.
                    bool darkMode = this.GetDarkMode();

                    // Wczytaj zawartość artykułu
                    Task<string> html2 = this.LegalisController.GetUnitHistoryHtmlForAmendmentId(art.SolmerenSipId, darkMode, darkMode);
                    // The continuation does not capture a synchronization context; each UI change
                    // inside it goes through BeginInvoke or SafeInvoke.
                    html2.ContinueWith(t =>
                    {
                        // Sprawdź i wylicz
                        if (t.Exception.IsNotNull())
                        {
                            // A failed request is only logged; the user sees the progress bar
                            // disappear and no window.
                            this.LogFileController.LogException(t.Exception, null);
                        }
                        else
                        {
                            try
                            {
                                // Reading Result here is guarded by the exception check above and
                                // by the surrounding try.
                                string wyn = t.Result;
                                // A null result shows nothing; the progress bar is still hidden at
                                // the end.
                                if (wyn.IsNotNull())
                                {
                                    // Pobierz nowy węzeł na podstawie ID
                                    TreeListNode foundNode = GetNodeBySipSolmerenId(art.SolmerenSipId);

                                    // The node is looked up again by SIP id, so if the trees were
                                    // rebuilt while the request ran, the current node for that
                                    // article is used.
                                    if (foundNode.IsNotNull())
                                    {
                                        // Odczytaj informację o relacji
                                        SolmerenLegalBasisAct _ust = this.GetLegalisRelation(foundNode);

                                        // Odczytaj relacje dokumentu
                                        SolmerenLegalBasisUnit _art = foundNode.Tag as SolmerenLegalBasisUnit;

                                        // Ustaw w artykule
                                        _art.SetHtml(wyn);

                                        // Wykonaj
                                        this.BeginInvoke(new Action(() =>
                                        {
                                            // The reuse check is repeated on the UI side, because
                                            // a window for the same id may have opened while the
                                            // request ran.
                                            if (_art.SolmerenSipId != 0 && this.MainForm().MdiChildren.Count() > 1)
                                            {
                                                Form child = this.MainForm().MdiChildren
                                                    .Where(x => x.Tag.IsNotNull() &&
                                                    x.Tag.ToInt() == _art.SolmerenSipId
                                                )
                                                .FirstOrDefault();

                                                // A window found here is activated and no second one
                                                // is created.
                                                if (child.IsNotNull())
                                                {
                                                    // Hidden before the early return, which skips the
                                                    // code below.
                                                    progressBar.Visible = false;
                                                    child.Activate();
                                                    // Returns only from the BeginInvoke action; the
                                                    // outer continuation still hides progress
                                                    // afterwards.
                                                    return;
                                                }
                                            }

                                            // Utwórz okno podrzędne
                                            Form form = this.CreateWebBrowserForm(wyn, $"Obserwatorium Zmian Prawa :: {_ust.PublishNumber} {_art.Display}", _art.Link);

                                            // Sprawdź czy otworzyć w popup
                                            if (this.ConfigFileController.ConfigFile.EditorSettings.OpenObservatoryInPopup)
                                            {
                                                // Dodaj info o Solmeren'ID
                                                form.Tag = _art.SolmerenSipId;
                                                // Hidden before ShowDialog, because the modal call
                                                // blocks until the window closes.
                                                progressBar.Visible = false;
                                                form.MinimizeBox = false;
                                                form.MaximizeBox = false;

                                                // Pokaż okno
                                                form.ShowDialog();
                                            }
                                            else
                                            {
                                                // Okno podrzędne
                                                form.MdiParent = this.MainForm();

                                                // Dodaj info o Solmeren'ID
                                                form.Tag = _art.SolmerenSipId;

                                                // Pokaż okno
                                                progressBar.Visible = false;
                                                // The Tag set just above lets the MdiChildren search
                                                // reuse this window on a later click.
                                                form.Show();
                                            }
                                        }));
                                    }
                                }
                            }
                            // Odczytaj wyjątek
                            catch (Exception ex)
                            {
                                // Any failure while building the window data hides the progress
                                // bar and is logged, not shown to the user.
                                this.SafeInvoke(x =>
                                {
                                    x.progressBar.Visible = false;
                                });

                                // Logged without extra context, so a reader of the log sees only
                                // the exception.
                                this.LogFileController.LogException(ex, null);
                            }
                        }

                        // Wpisz info
                        this.SafeInvoke(x =>
                        {
                            // Runs after every outcome: success, failed task or caught exception.
                            x.progressBar.Visible = false;
                        });
                    });
                }
                else
                {
                    // Sprawdź czy w ogóle mamy link
                    if (art.Link.IsNotNullOrEmpty())
                    {
                        // Link bezpośredni do ust
                        this.progressBar.Visible = false;
                        // With no cached HTML and no SIP id, the unit's link opens instead,
                        // following the configured browser mode.
                        this.NavigateSipUrl(art);
                    }
                    else
                    {
                        // With no cached HTML, no SIP id and no link, an exception is thrown out
                        // of this method to TreeList_MouseDown.
                        if (art.IsNotNull())
                        {
                            // The message names the unit by its FullUnitMark.
                            throw new Exception($"Wskazany { art.FullUnitMark } nie został znaleziony w SIP Legalis");
                        }
                        else
                        {
                            // Used only when art is null.
                            throw new Exception("Wskazany artykuł nie został odnaleziony!");
                        }
                    }
                }
            }
        }

        private bool GetDarkMode()
        {
            // The choice depends only on the global skin name at the moment of the call.
            string skin = UserLookAndFeel.Default.ActiveSkinName;
            // True only when ContainsInTable matches the active skin name against one of the two
            // listed names.
            if(skin.ContainsInTable(false, "2016 Dark", "Black"))
            {
                // Passed for both flags of the unit history request.
                return true;
            }

            // Every other skin, including a custom one, counts as light.
            return false;
        }

        /// <summary>
        /// Wczytuje informacje o elemencie
        /// </summary>
        /// <param name="sender">Obiekt wywołujący</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void TreeList_MouseDown(object sender, MouseEventArgs e)
        {
            // Shared by both trees, so the clicked tree is taken from the sender and not assumed
            // to be tl.
            var tree = sender as TreeList;
            // Hit-testing at the mouse-down point sets the node and the column for the checks
            // below.
            TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);

            // Only cell hits act; clicks on expand buttons, indents or empty space are ignored.
            if (hitInfo.HitInfoType == HitInfoType.Cell)
            {
                // The node can still be null, and is checked next.
                TreeListNode node = hitInfo.Node;

                // Only the second column, the one with the arrow or count, opens anything;
                // clicking a name does nothing.
                if (node.IsNotNull() && hitInfo.Column.AbsoluteIndex == 1)
                {
                    // Package tags are checked before units; a Decision package opens decisions,
                    // and any other type opens similar acts.
                    if (node.Tag is SolmerenSimilarLegalActUnit)
                    {
                        if ((node.Tag as SolmerenSimilarLegalActUnit).Type == SimilarLegalActUnitType.Decision)
                        {
                            this.ShowDecisionsLegalActsInfo(node);
                        }
                        else
                        {
                            this.ShowSimilarLegalActsInfo(node);
                        }
                    }
                    else if (node.Tag is SolmerenLegalBasisUnit)
                    {
                        // Unit cells open the unit's history view, or its link when no SIP id is
                        // known.
                        this.ShowUnit(node);
                    }
                    else if (node.Tag is SolmerenLegalBasisAct)
                    {
                        // Act cells only navigate to the act's link, which is ignored when empty.
                        this.NavigateSipUrl(node.Tag as SolmerenLegalBasisAct);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh observatory window each time; the callers decide whether it is modal or
        /// an MDI child and set its Tag.
        /// </summary>
        private Form CreateWebBrowserForm(string html, string caption, string sipUrl)
        {
            var observatoryForm = new SipSolmerenUnitRibbonForm();
            // Passes the HTML, caption and link in the order LoadData takes them.
            observatoryForm.LoadData(html, caption, sipUrl);
            return observatoryForm;
        }

        /// <summary>
        /// Odwołuje się do strony SIP
        /// </summary>
        /// <param name="r">Akt nałożony na dokument</param>
        private void NavigateSipUrl(SolmerenLegalBasisAct r)
        {
            // An act without a link does nothing.
            if (r.Link.IsNotNullOrEmpty())
            {
                this.NavigateSipUrl(r.Link);
            }
        }

        /// <summary>
        /// Odwołuje się do strony SIP
        /// </summary>
        /// <param name="r">Ustawienie nałożone na dokument</param>
        private void NavigateSipUrl(SolmerenLegalBasisUnit r)
        {
            // A unit without a link does nothing.
            if (r.Link.IsNotNullOrEmpty())
            {
                this.NavigateSipUrl(r.Link);
            }
        }

        /// <summary>
        /// Otwiera w przeglądarce wskazany URL
        /// </summary>
        /// <param name="url">Adres url</param>
        private void NavigateSipUrl(string url)
        {
            // Sprawdź czy otwierać w przeglądardze czy wewnętrznej przeglądarce
            if (this.ConfigFileController.ConfigFile.EditorSettings.OpenLegalisInDefaultBrowser)
            {
                // Otwórz
                if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri) &&
                    (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    // In default-browser mode only absolute http or https addresses are opened;
                    // anything else is silently skipped.
                    Process.Start(url);
                }
            }
            else
            {
                // Pobierz dane
                string path = Application.StartupPath;
                // The external viewer is expected next to the application executable.
                string program32 = Path.Combine(path, "SIP.Legalis.exe");
                // The request file goes into the configured temporary directory.
                string temp = this.ConfigFileController.TempDirectory;

                // Utwórz model
                var model = new LegalisMessage<string>(url);
                // GenerateId gives each request its own file name, so several requests in a row do
                // not overwrite each other.
                string tempFile = Path.Combine(temp, $"{string.Empty.GenerateId()}.json");
                // The URL is wrapped in a message model and written as JSON before the viewer
                // starts, so the file exists when the viewer reads it.
                model.SerializeObject().Save(tempFile);

                // Uruchom
                Process.Start(program32, $"\"{tempFile}\"");
            }
        }

        /// <summary>
        /// Zdarzenie namiekniecia przycisków
        /// </summary>
        /// <param name="sender">Obiekt wywołujący</param>
        /// <param name="e">Argumenty zdarzenia</param>
        private void grAdditionalLinks_CustomButtonClick(object sender, BaseButtonEventArgs e)
        {
            // The cases match the Tag strings given to the group's header buttons in the designer;
            // any other tag is ignored.
            switch (e.Button.Properties.Tag.ToString())
            {
                case "Add":
                    this.AddAdditionalLink();
                    break;
                case "Update":
                    this.UpdateAdditionalLinks();
                    break;
                case "Delete":
                    this.DeleteAdditionalLink();
                    break;
                case "Close":
                    // Unpressing the toggle hides the splitter and the panel through
                    // BtnAdditionalLinks_DownChanged.
                    this.btnAdditionalLinks.Down = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Usuwa powiązanie
        /// </summary>
        private void DeleteAdditionalLink()
        {
            // Odczytaj
            if (this.tlAdditionalLinks.Nodes.Count > 0)
            {
                // Odczytaj fokus
                TreeListNode node = this.tlAdditionalLinks.FocusedNode;

                // Odczytaj daną
                if (node.IsNotNull())
                {
                    // Sprawdź rodzica
                    if (node.RootNode.IsNotNull())
                    {
                        // Any focused child is replaced by its root node, so deleting always
                        // removes a whole act with all its units.
                        node = node.RootNode;
                    }

                    // Odczytaj akt
                    SolmerenLegalBasisAct act = node.Tag as SolmerenLegalBasisAct;

                    // Pytaj
                    if (act.IsNotNull())
                    {
                        // Pytaj
                        if (this.MessageBoxController.ShowQuestion($"Czy na pewno usunąć powiązany przepis '{act.Display}'?") == DialogResult.Yes)
                        {
                            // Odczytaj
                            SolmerenLegalBasisAct relation = this.Control.ZipxConf.ExternalRelations.AdditionalLinks.Where(x => x.SolmerenSipId.Equals(act.SolmerenSipId)).FirstOrDefault();

                            // Usuń
                            if (relation.IsNotNull())
                            {
                                // The metadata entry is matched by SolmerenSipId, and the first
                                // match is removed.
                                this.Control.ZipxConf.ExternalRelations.AdditionalLinks.Remove(relation);
                            }
                            else
                            {
                                // Thrown before the tree is touched, so the node stays visible
                                // when the metadata has no matching act.
                                throw new Exception("Nie znaleziono przepisu w metadanych!");
                            }

                            // Usuń
                            this.tlAdditionalLinks.Nodes.Remove(node);
                            // Re-expands the tree that remains after the removal.
                            this.tlAdditionalLinks.ExpandAll();

                            // Zmodyfikuj
                            this.Control.Modified = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dodaj nowe powiązanie
        /// </summary>
        private void AddAdditionalLink()
        {
            // Pytaj
            LegalBasisFindDialogFormResult productCombleteLegalBasis = this.LegalisController.ShowSearchDialog(this.Control.ZipxConf.Mark.FullTitle.Date);

            // Sprawdź
            if (productCombleteLegalBasis.IsNotNull() && productCombleteLegalBasis.Product.IsNotNull())
            {
                // Pobierz symbol
                string symbol = this.ConfigFileController.ConfigFile.Register.Journal.GetSymbol();
                // The dialog's text is turned into a full legal-basis sentence; for example, an
                // original string "X" is sent as "Na podstawie X".
                string legalBasis = "Na podstawie " + productCombleteLegalBasis.GetOriginalString();
                // The same date rule applies as everywhere else here: the title date, or now when
                // it is empty.
                DateTime date = this.GetDocumentDate();

                // Pobierz akty dopuszczone w metadanych
                Task<LegalBasisFullCheckModel> xmlMetaDataCheck = this.LegalisController.LegalBasisFullCheck(legalBasis, date, symbol);
                // A cancelled dialog, or one without a product, never reaches this request.
                xmlMetaDataCheck.ContinueWith(t =>
                {
                    // Sprawdź czy błąd
                    if (t.Exception.IsNotNull())
                    {
                        // Shown through SafeInvoke, because this continuation runs off the UI
                        // thread.
                        this.SafeInvoke(f => f.MessageBoxController.ShowException(t.Exception));
                        // Stops after an error, so t.Result is never read for a failed task.
                        return;
                    }

                    // Odczytaj wynik
                    LegalBasisFullCheckModel check = t.Result;
                    // A null check result adds nothing and shows no message.
                    if (check.IsNotNull())
                    {
                        // Called directly from the continuation; CreateAdditionalLinkNode does its
                        // own tree and metadata work through SafeInvoke.
                        this.CreateAdditionalLinkNode(legalBasis, check);
                    }
                });
            }
        }

        /// <summary>
        /// Tworzy nowego notatkę o powiązanych przepisach
        /// </summary>
        /// <param name="legalBasis">Podstawa prawna</param>
        /// <param name="checkResult">Dane</param>
        private void CreateAdditionalLinkNode(string legalBasis, LegalBasisFullCheckModel checkResult)
        {
            // Odczytaj metadane
            SolmerenLegalBasis metadata = this.RegulationAndUsagesController.GetZipxMetadata(checkResult);

            // Sprawdź
            if (metadata.IsNotNull())
            {
                // Dodaj do drzewa
                this.SafeInvoke(f =>
                {
                    // Dodaj
                    foreach (SolmerenLegalBasisAct actInfo in metadata.LegalBasisActsTree)
                    {
                        // Ustaw info
                        actInfo.Tag = legalBasis;

                        // Dodaj
                        this.Control.ZipxConf.ExternalRelations.AdditionalLinks.Add(actInfo);
                        // Before this, the act was tagged with its source sentence and appended to
                        // AdditionalLinks without a duplicate check. UpdateAdditionalLinks later
                        // re-queries these tags.
                        TreeListNode rootNode = null;
                        // Same internal rule as in LoadRegulationsAndUsages: flagged internal, or
                        // no ExternalActInfo.
                        bool internalAct = actInfo.IsInternal || actInfo.ExternalActInfo.IsNull();
                        // New acts are appended after the existing root nodes; the tree is not
                        // cleared.
                        TreeListNode regulationNode = this.CreateNode(actInfo.Display, internalAct ? "" : "→", rootNode, this.tlAdditionalLinks);
                        // Tagged so that deleting and clicking work the same as for loaded acts.
                        regulationNode.Tag = actInfo;

                        // Dodaj dane o rozstrzygnięciach i odwołaniach
                        foreach (SolmerenLegalBasisUnit artInfo in actInfo)
                        {
                            // Units are added recursively into the related-acts tree.
                            this.AddArtNode(internalAct, regulationNode, artInfo, this.tlAdditionalLinks);
                        }
                    }

                    // Rozwiń
                    this.tlAdditionalLinks.ExpandAll();

                    // Zmodyfikuj
                    this.Control.Modified = true;
                });
            }
        }

        /// <summary>
        /// Aktualizuje informacje o powiązaniach
        /// </summary>
        private void UpdateAdditionalLinks()
        {
            // Rozpocznij
            this.progressBar.Visible = true;

            // Pobierz wszystkie podstawy prawne do aktualizacji
            IEnumerable<string> legalBasisList = this.Control.ZipxConf.ExternalRelations.AdditionalLinks.Select(x => x.Tag);

            // Pobierz dane
            string symbol = this.ConfigFileController.ConfigFile.Register.Journal.GetSymbol();
            // The date is read on the calling thread, before the asynchronous work starts.
            DateTime date = this.GetDocumentDate();

            // Pobierz info
            Task<SolmerenLegalBasisActs> task = this.GetUpdatedAdditionalLinks(legalBasisList, symbol, date);
            // The progress bar is hidden at the end of the continuation, whether the update failed
            // or succeeded.
            task.ContinueWith(t =>
            {
                // Sprawdź czy błąd
                if (t.Exception.IsNotNull())
                {
                    // Errors are shown to the user, and the tree and metadata keep their old
                    // content.
                    this.SafeInvoke(f => f.MessageBoxController.ShowException(t.Exception));
                }
                else
                {
                    // Odczytaj metadane
                    SolmerenLegalBasisActs regulations = t.Result;
                    // A null result leaves everything unchanged, because
                    // CreateAdditionalLinksNodes checks for null.
                    this.SafeInvoke(f => f.CreateAdditionalLinksNodes(regulations));
                }

                // Zakończ
                this.SafeInvoke(f => f.progressBar.Visible = false);
            });
        }

        /// <summary>
        /// Tworzy elementy powiązane
        /// </summary>
        /// <param name="regulations">Nowe dane</param>
        private void CreateAdditionalLinksNodes(SolmerenLegalBasisActs regulations)
        {
            // Sprawdź
            if (regulations.IsNotNull())
            {
                // Oczyść stare
                this.tlAdditionalLinks.Nodes.Clear();
                // The whole AdditionalLinks collection is replaced by the new one, not merged with
                // it.
                this.Control.ZipxConf.ExternalRelations.AdditionalLinks = regulations;

                // Dodaj root do drzewa
                foreach (SolmerenLegalBasisAct actInfo in this.Control.ZipxConf.ExternalRelations.AdditionalLinks)
                {
                    // Rebuilt the same way as at load, from the collection just assigned.
                    TreeListNode rootNode = null;
                    bool internalAct = actInfo.IsInternal || actInfo.ExternalActInfo.IsNull();
                    // Every root node is created in tlAdditionalLinks, the tree cleared above.
                    TreeListNode regulationNode = this.CreateNode(actInfo.Display, internalAct ? "" : "→", rootNode, this.tlAdditionalLinks);
                    regulationNode.Tag = actInfo;

                    // Dodaj dane o rozstrzygnięciach i odwołaniach
                    foreach (SolmerenLegalBasisUnit artInfo in actInfo)
                    {
                        // Units are added recursively into the related-acts tree.
                        this.AddArtNode(internalAct, regulationNode, artInfo, this.tlAdditionalLinks);
                    }
                }

                // Zmodyfikuj
                this.tlAdditionalLinks.ExpandAll();
                // Marked as modified even when the new collection is empty.
                this.Control.Modified = true;
            }
        }

        /// <summary>
        /// Aktualizuje dane aktów prawnych z bazy Legalis
        /// </summary>
        /// <param name="symbol">Symbol samorządu</param>
        /// <param name="date">Data dokumentu</param>
        /// <param name="legalBasisText">Podstawa prawna</param>
        /// <param name="additionalLegalBasisList">Inne podstawy prawne</param>
        /// <returns>Informacje o aktualizacji</returns>
        private async Task<ObservatoryInfo> UpdateSipInfo(string symbol, DateTime date, string legalBasisText, IEnumerable<string> additionalLegalBasisList)
        {
            // Ustaw wynik
            ObservatoryInfo result = new ObservatoryInfo();

            // Podstawa prawna
            if (legalBasisText.IsNotNullOrEmpty())
            {
                // Awaited first, so the legal basis is checked before any related act; an empty
                // text leaves LegalBasis at its default.
                result.LegalBasis = await this.GetUpdatedLegalBasis(legalBasisText, symbol, date);
            }

            // Sprawdź
            if (additionalLegalBasisList.IsNotNull() && additionalLegalBasisList.Count() > 0)
            {
                // An empty list is skipped, and AdditionalLinks keeps its default.
                result.AdditionalLinks = await this.GetUpdatedAdditionalLinks(additionalLegalBasisList, symbol, date);
            }

            // Zwróć
            return result;
        }

        /// <summary>
        /// Aktualizuje dane podstawy prawnej
        /// </summary>
        /// <param name="legalBasis">Podstawa prawna</param>
        /// <param name="symbol">Symbol samorządu</param>
        /// <param name="date">Data dokumentu</param>
        /// <returns>Metadane</returns>
        private async Task<SolmerenLegalBasis> GetUpdatedLegalBasis(string legalBasis, string symbol, DateTime date)
        {
            // Pobierz akty dopuszczone w metadanych
            LegalBasisFullCheckModel xmlMetaDataCheck = await this.LegalisController.LegalBasisFullCheck(legalBasis, date, symbol);

            // Sprawdź
            if (xmlMetaDataCheck.IsNotNull())
            {
                // Odczytaj dane
                SolmerenLegalBasis xmlData = this.RegulationAndUsagesController.GetZipxMetadata(xmlMetaDataCheck);
                // Null from either the check or the conversion makes the method return null.
                if (xmlData.IsNotNull())
                {
                    // The converted metadata is returned as-is, including its
                    // DefaultLegalBasisText and acts tree.
                    return xmlData;
                }
            }

            // Status domyślny
            return null;
        }

        /// <summary>
        /// Aktualizuje dane podstawy prawnej
        /// </summary>
        /// <param name="legalBasisList">Lista powiązanych</param>
        /// <param name="symbol">Symbol samorządu</param>
        /// <param name="date">Data dokumentu</param>
        /// <returns>Metadane</returns>
        private async Task<SolmerenLegalBasisActs> GetUpdatedAdditionalLinks(IEnumerable<string> legalBasisList, string symbol, DateTime date)
        {
            // Ustaw wynik
            SolmerenLegalBasisActs result = new SolmerenLegalBasisActs();

            // Wykonaj dla wszystkich
            foreach (string legalBasis in legalBasisList)
            {
                // Pobierz akty dopuszczone w metadanych
                LegalBasisFullCheckModel xmlMetaDataCheck = await this.LegalisController.LegalBasisFullCheck(legalBasis, date, symbol);

                // Sprawdź
                if (xmlMetaDataCheck.IsNotNull())
                {
                    // Odczytaj dane
                    SolmerenLegalBasis xmlData = this.RegulationAndUsagesController.GetZipxMetadata(xmlMetaDataCheck);
                    // Sentences whose check or conversion gives null add nothing; the result is
                    // never null but can be empty.
                    if (xmlData.IsNotNull())
                    {
                        // Wykonaj dla wszystkich
                        foreach (SolmerenLegalBasisAct actInfo in xmlData.LegalBasisActsTree)
                        {
                            // Ustaw info
                            actInfo.Tag = legalBasis;

                            // Dodaj
                            result.Add(actInfo);
                        }
                    }
                }
            }

            // Status domyślny
            return result;
        }

        /// <summary>
        /// Odczytuje date dokumentu
        /// </summary>
        /// <returns>Data wiązana z dokumentem</returns>
        private DateTime GetDocumentDate()
        {
            // Sprawdź
            if (this.Control.ZipxConf.Mark.FullTitle.Date.IsNotEmpty())
            {
                // Keeps only year, month and day, so the returned value is at midnight.
                return new DateTime(this.Control.ZipxConf.Mark.FullTitle.Date.Year, this.Control.ZipxConf.Mark.FullTitle.Date.Month, this.Control.ZipxConf.Mark.FullTitle.Date.Day);
            }

            // Zwróć domyślną
            return DateTime.Now;
        }

        /// <summary>
        /// Wyświetlanie paska dodatkowy z powiązaniami
        /// </summary>
        /// <param name="sender">Obiekt wywołujący</param>
        /// <param name="e">Parametry zdarzenia</param>
        private void BtnAdditionalLinks_DownChanged(object sender, ItemClickEventArgs e)
        {
            // Ustaw
            this.splitter.Visible = (e.Item as BarButtonItem).Down;
            // The splitter and the panel always follow the toggle's pressed state together.
            this.grAdditionalLinks.Visible = (e.Item as BarButtonItem).Down;
        }

        /// <summary>
        /// Re-checks the document's legal basis and all related-act sentences against Legalis, then
        /// rebuilds whichever trees got new data.
        /// </summary>
        private void BtnUpdateSipInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Uruchom
            this.progressBar.Visible = true;

            // Pobierz wszystkie podstawy prawne do aktualizacji
            IEnumerable<string> legalBasisList = this.Control.ZipxConf.ExternalRelations.AdditionalLinks.Select(x => x.Tag);

            // Pobierz dane
            string symbol = this.ConfigFileController.ConfigFile.Register.Journal.GetSymbol();
            // Read on the UI thread before UpdateSipInfo starts.
            DateTime date = this.GetDocumentDate();
            // The main tree is re-checked from the stored default legal-basis text; an empty text
            // skips that part.
            string legalBasisText = this.Control.ZipxConf.ExternalRelations.SolmerenLegalBasis.DefaultLegalBasisText;

            // Pobierz info
            Task<ObservatoryInfo> task = this.UpdateSipInfo(symbol, date, legalBasisText, legalBasisList);
            // One continuation handles both results and hides progress at the end.
            task.ContinueWith(t =>
            {
                // Sprawdź czy błąd
                if (t.Exception.IsNotNull())
                {
                    // On error neither tree nor the metadata changes.
                    this.SafeInvoke(f => f.MessageBoxController.ShowException(t.Exception));
                }
                else
                {
                    // Each of the two results is applied independently below.
                    ObservatoryInfo info = t.Result;

                    // Na podstawie podstawy prawnej
                    if (info.LegalBasis.IsNotNull())
                    {
                        // Sprawdź
                        SolmerenLegalBasisActs legalBasisActsTree = info.LegalBasis.LegalBasisActsTree;
                        // The tree and the metadata are updated together through SafeInvoke, after
                        // the non-empty check.
                        this.SafeInvoke(f =>
                        {
                            // A new legal basis with no acts is dropped, so the stored metadata
                            // and the main tree keep their old content.
                            if (legalBasisActsTree.IsNotNull() && legalBasisActsTree.Count > 0)
                            {
                                // Przypisz nowe dane
                                f.Control.ZipxConf.ExternalRelations.SolmerenLegalBasis = info.LegalBasis;

                                // Oczyść TreeListę
                                f.tl.Nodes.Clear();

                                // Dodaj do drzewa
                                foreach (SolmerenLegalBasisAct actInfo in legalBasisActsTree)
                                {
                                    // Rebuilt exactly as at load, but through f.
                                    TreeListNode rootNode = null;
                                    bool internalAct = actInfo.IsInternal || actInfo.ExternalActInfo.IsNull();
                                    // Passing null selects the main tree tl.
                                    TreeListNode regulationNode = f.CreateNode(actInfo.Display, internalAct ? "" : "→", rootNode, null);
                                    regulationNode.Tag = actInfo;

                                    // Dodaj dane o rozstrzygnięciach i odwołaniach
                                    foreach (SolmerenLegalBasisUnit artInfo in actInfo)
                                    {
                                        // Units are added recursively into the main tree.
                                        f.AddArtNode(internalAct, regulationNode, artInfo);
                                    }
                                }

                                // Rozwiń drzewo
                                f.tl.ExpandAll();

                                // Zmodyfikuj
                                this.Control.Modified = true;
                            }
                        });
                    }

                    // Na podstawie danych dodatkowych
                    if (info.AdditionalLinks.IsNotNull() && info.AdditionalLinks.Count > 0)
                    {
                        // Przypisz
                        this.SafeInvoke(f => f.CreateAdditionalLinksNodes(info.AdditionalLinks));
                    }
                }

                // Zakończ
                this.SafeInvoke(f => f.progressBar.Visible = false);
            });
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Disposes the designer's component container, which holds the bar manager and the tooltip
        /// controller, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal, not from a finalizer.
            if (disposing && (this.components != null))
            {
                // Disposes the components added to the designer container.
                this.components.Dispose();
            }
            // Always called, so child controls are released by the base class.
            base.Dispose(disposing);
        }

        #endregion Overrides
        #endregion
    }
}
