/*
 * A user control that edits a SignatureElementFormatting object, which holds the settings for
 * signatures and the collegial-body block. LoadData copies each property of the object into its
 * editor. Save copies the editor values back into the same object and returns it. Every editor's
 * change event, and the VisualType selection handler, pass through DoEditValueChanged from the
 * base class. The static helpers create one control per element name inside a parent and later
 * find it by that name, so that its current formatting can be read back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using VELVENEX.Configuration.Export.Properties;

namespace VELVENEX.Configuration.Export.Controls
{
    /// <summary>
    /// Kontrolka formatujaca podpisy
    /// </summary>
    public partial class SignatureElementFormattingControl : ElementFormatingControlBase
    {
        #region Static methods

        /// <summary>
        /// Utworzenie kontrolki do zarzadzania formatowaniem
        /// </summary>
        /// <param name="format">Narzedzie formatowania</param>
        /// <param name="elementName">Nazwa elementu, ktorego dotyczy dana kontrolka</param>
        /// <param name="parent">Rodzic</param>
        /// <returns></returns>
        public static SignatureElementFormattingControl GetControl(SignatureElementFormatting format, string elementName, Control parent)
        {
            // The 10-pixel bottom padding separates this control from the next one when several
            // are stacked in the same parent.
            var control = new SignatureElementFormattingControl(format, elementName)
                          {
                              Padding = new Padding(0, 0, 0, 10)
                          };
            parent.Controls.Add(control);
            // Top docking is set after the control is added, so it takes its place in the parent's
            // stack of top-docked controls.
            control.Dock = DockStyle.Top;
            return control;
        }

        /// <summary>
        /// Pobranie formatowania dla wybranego elementu
        /// </summary>
        /// <param name="elementName">Nazwa elementu</param>
        /// <param name="parent">Rodzic</param>
        /// <returns></returns>
        public static SignatureElementFormatting GetFormatting(string elementName, Control parent)
        {
            // Only direct children of parent are searched, and the first control whose ElementName
            // matches wins; a control nested deeper is never found.
            foreach (Control control in parent.Controls)
            {
                if (control is SignatureElementFormattingControl && ((SignatureElementFormattingControl) control).ElementName == elementName)
                {
                    return ((SignatureElementFormattingControl) control).Save();
                }
            }
            // Null means no control for elementName exists in parent, so callers must handle a
            // missing formatting.
            return null;
        }

        #endregion

        /// <summary>
        /// Formatowanie edytowane przez kontrolke
        /// </summary>
        public SignatureElementFormatting Format { get; private set; }

        /// <summary>
        /// Nazwa elementu do ktorego dopasowana jest konfiguracja
        /// </summary>
        public string ElementName { get; private set; }

        /// <summary>
        /// This constructor fills only the combo and loads no data; Format stays null until
        /// LoadData runs, so calling Save before then would dereference null.
        /// </summary>
        public SignatureElementFormattingControl()
        {
            // The descriptions are added in the order GetDescriptions returns them, and
            // VisualType_SelectedIndexChanged relies on that order for its index checks.
            InitializeComponent();

            // Wypelniamy combo dokushacze
            VisualType.Properties.Items.AddRange(typeof (SignatureVisualType).GetDescriptions().ToArray());
        }

        /// <summary>
        /// Utworzenie kontrolki
        /// </summary>
        /// <param name="format">Dane formatujace</param>
        public SignatureElementFormattingControl(SignatureElementFormatting format, string elementName) : this()
        {
            // The constructor chain runs InitializeComponent and fills the combo first, so
            // VisualType already holds its items when LoadData sets its text.
            LoadData(format, elementName);
        }

        /// <summary>
        /// Zapisanie danych do kontrolki
        /// </summary>
        /// <param name="format"></param>
        /// <param name="elementName"></param>
        public void LoadData(SignatureElementFormatting format, string elementName)
        {
            // The control keeps a reference to the caller's object rather than a copy, so a later
            // Save writes into that same instance.
            Format = format;
            ElementName = elementName;
            LoadData();
        }

        /// <summary>
        /// Wczytanie i wyswietlenie danych formatujacych
        /// </summary>
        private void LoadData()
        {
            // The enum is shown by its description text, which only selects an item because the
            // constructor filled the combo with those same descriptions. Any assignment in this
            // method can raise EditValueChanged, which the designer wires to OnEditValueChanged.
            VisualType.Text = Format.VisualType.GetDescription();
            LeftIndent.Value = Format.LeftIndent.ToDecimal();
            RightIndent.Value = Format.RightIndent.ToDecimal();
            SpaceBefore.Value = Format.SpaceBefore.ToDecimal();
            SpaceAfter.Value = Format.SpaceAfter.ToDecimal();
            UnderTheAuthorityOfIsBold.Checked = Format.UnderTheAuthorityOfIsBold;
            UnderTheAuthorityOf.Text = Format.UnderTheAuthorityOf;
            InsteadOf.Text = Format.InsteadOf;
            SignatureFunctionBottom.Checked = Format.SignatureFunctionBottom;
            KeepWithNext.Checked = Format.KeepWithNext;
            // DotCount is an integer in the model and converts implicitly to the decimal the spin
            // editor uses.
            DotCount.Value = Format.DotCount;
            LegislativeBodyFunctionIsBold.Checked = Format.LegislativeBodyFunctionIsBold;
            FirstnameInitialsOnly.Checked = Format.FirstnameInitialsOnly;
            FirstAndSurnameIsNotBold.Checked = Format.FirstAndSurnameIsNotBold;
            FirstAndSurnameIsItalic.Checked = Format.FirstAndSurnameIsItalic;
            InAgreementText.Text = Format.InAgreementText;
            InAgreementIsBold.Checked = Format.InAgreementIsBold;
            InAgreementIsItalic.Checked = Format.InAgreementIsItalic;
            ProofOfApprovalText.Text = Format.ProofOfApprovalText;
            ProofOfApprovalIsBold.Checked = Format.ProofOfApprovalIsBold;
            ProofOfApprovalIsItalic.Checked = Format.ProofOfApprovalIsItalic;
            CounterSignatureText.Text = Format.CounterSignatureText;
            CounterSignatureIsBold.Checked = Format.CounterSignatureIsBold;
            CounterSignatureIsItalic.Checked = Format.CounterSignatureIsItalic;
            ShowLegislativeBodyFunctions.Checked = Format.ShowLegislativeBodyFunctions;
            // The orientation is stored as a plain index into the combo's items, where 0 is
            // "po-prawej" and 1 is "po-lewej", so reordering those items changes the meaning of
            // values already saved.
            LegislativeBodyOrientation.SelectedIndex = Format.LegislativeBodyOrientation;
            LegislativeBodyItemIsItalic.Checked = Format.LegislativeBodyItemIsItalic;
            LegislativeBodyItemIsBold.Checked = Format.LegislativeBodyItemIsBold;
            LegislativeBodyItemSpaceBefore.Value = Format.LegislativeBodyItemSpaceBefore.ToDecimal();
            LegislativeBodyItemSpaceAfter.Value = Format.LegislativeBodyItemSpaceAfter.ToDecimal();
            HideSignatures.Checked = Format.HideSignatures;
            SignatureFunctionBold.Checked = Format.SignatureFunctionBold;
            LegislativeBodyItemCenterAlign.Checked = Format.LegislativeBodyItemCenterAlign;
            InsteadOfUnderFunction.Checked = Format.InsteadOfUnderFunction;
            AddComaSeparatorInSimpleSignature.Checked = Format.AddComaSeparatorInSimpleSignature;
        }

        /// <summary>
        /// Zapisanie aktualnie zaznaczonej formatki
        /// </summary>
        /// <returns></returns>
        public SignatureElementFormatting Save()
        {
            // The combo text is turned back into an enum value by finding the description
            // attribute that matches it. This is the reverse of the lookup in LoadData.
            Format.VisualType = (SignatureVisualType) typeof (SignatureVisualType).GetEnumByDescriptionAttributeString(VisualType.Text);
            Format.LeftIndent = LeftIndent.Value.ToDouble();
            Format.RightIndent = RightIndent.Value.ToDouble();
            Format.SpaceBefore = SpaceBefore.Value.ToDouble(true);
            Format.SpaceAfter = SpaceAfter.Value.ToDouble(true);
            Format.UnderTheAuthorityOfIsBold = UnderTheAuthorityOfIsBold.Checked;
            Format.UnderTheAuthorityOf = UnderTheAuthorityOf.Text;
            Format.InsteadOf = InsteadOf.Text;
            Format.SignatureFunctionBottom = SignatureFunctionBottom.Checked;
            Format.KeepWithNext = KeepWithNext.Checked;
            // The decimal from the spin editor is narrowed to int; the N00 mask and
            // IsFloatValue=false in the designer keep the value whole.
            Format.DotCount = DotCount.Value.ToInt();
            Format.LegislativeBodyFunctionIsBold = LegislativeBodyFunctionIsBold.Checked;
            Format.FirstnameInitialsOnly = FirstnameInitialsOnly.Checked;
            Format.FirstAndSurnameIsNotBold = FirstAndSurnameIsNotBold.Checked;
            Format.FirstAndSurnameIsItalic = FirstAndSurnameIsItalic.Checked;
            Format.InAgreementText = InAgreementText.Text;
            Format.InAgreementIsBold = InAgreementIsBold.Checked;
            Format.InAgreementIsItalic = InAgreementIsItalic.Checked;
            Format.ProofOfApprovalText = ProofOfApprovalText.Text;
            Format.ProofOfApprovalIsBold = ProofOfApprovalIsBold.Checked;
            Format.ProofOfApprovalIsItalic = ProofOfApprovalIsItalic.Checked;
            Format.CounterSignatureText = CounterSignatureText.Text;
            Format.CounterSignatureIsBold = CounterSignatureIsBold.Checked;
            Format.CounterSignatureIsItalic = CounterSignatureIsItalic.Checked;
            Format.ShowLegislativeBodyFunctions = ShowLegislativeBodyFunctions.Checked;
            // If nothing is selected, SelectedIndex is -1 and that value is stored as it is.
            Format.LegislativeBodyOrientation = LegislativeBodyOrientation.SelectedIndex;
            Format.LegislativeBodyItemIsItalic = LegislativeBodyItemIsItalic.Checked;
            Format.LegislativeBodyItemIsBold = LegislativeBodyItemIsBold.Checked;
            Format.LegislativeBodyItemSpaceBefore = LegislativeBodyItemSpaceBefore.Value.ToDouble(true);
            Format.LegislativeBodyItemSpaceAfter = LegislativeBodyItemSpaceAfter.Value.ToDouble(true);
            Format.HideSignatures = HideSignatures.Checked;
            Format.SignatureFunctionBold = SignatureFunctionBold.Checked;
            Format.LegislativeBodyItemCenterAlign = LegislativeBodyItemCenterAlign.Checked;
            Format.InsteadOfUnderFunction = InsteadOfUnderFunction.Checked;
            Format.AddComaSeparatorInSimpleSignature = AddComaSeparatorInSimpleSignature.Checked;
            // The returned object is the same instance passed to LoadData, now changed in place,
            // and not a new copy.
            return Format;
        }

        private void VisualType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 enables SignatureFunctionBottom and UnderTheAuthorityOfIsBold, and index 1
            // enables UnderTheAuthorityOfIsBold and DotCount. Any other index, including -1,
            // disables all three. The editors are only disabled, and Save still reads their
            // values.
            SignatureFunctionBottom.Enabled = VisualType.SelectedIndex == 0;
            UnderTheAuthorityOfIsBold.Enabled = VisualType.SelectedIndex == 0 || VisualType.SelectedIndex == 1;
            DotCount.Enabled = VisualType.SelectedIndex == 1;

            // VisualType is also wired to OnEditValueChanged, so a single selection change can
            // reach DoEditValueChanged twice.
            DoEditValueChanged(sender, e);
        }

        /// <summary>
        /// Every editor in the designer, except the VisualType selection handler, routes its change
        /// events here. AddComaSeparatorInSimpleSignature is wired through both CheckedChanged and
        /// EditValueChanged.
        /// </summary>
        private void OnEditValueChanged(object sender, EventArgs e)
        {
            DoEditValueChanged(sender, e);
        }
    }
}
