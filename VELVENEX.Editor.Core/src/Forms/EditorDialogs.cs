using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Zipx.Package.RootElements.XmlFiles;

namespace VELVENEX.Editor.Core.Forms
{
    /// <summary>The number and title of a unit the user enters when it is inserted.</summary>
    public class TitledUnitData
    {
        public string Number { get; set; }
        public string Title { get; set; }
    }

    /// <summary>
    /// A small dialog of labelled text boxes with OK and Cancel, the base of the editor's input
    /// dialogs.
    /// </summary>
    public class EditorInputForm : Form
    {
        private readonly TableLayoutPanel layout;
        private readonly List<TextBox> boxes = new List<TextBox>();

        public EditorInputForm(string caption, params string[] labels)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            Width = 460;
            layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8), AutoSize = true };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var label in labels)
            {
                var box = new TextBox { Dock = DockStyle.Fill };
                layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
                layout.Controls.Add(box);
                boxes.Add(box);
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(layout);
            Controls.Add(buttons);
            Height = 90 + labels.Length * 30;
        }

        protected TextBox Box(int index)
        {
            return boxes[index];
        }

        protected void SetMultiline(int index, int height)
        {
            boxes[index].Multiline = true;
            boxes[index].ScrollBars = ScrollBars.Vertical;
            boxes[index].Height = height;
            Height += height;
        }
    }

    /// <summary>Asks for a unit's number and title (e.g. "Rozdział" 2 "Przepisy końcowe").</summary>
    public class NumberAndTitleForm : EditorInputForm
    {
        public NumberAndTitleForm(string caption) : base(caption, "Numer", "Tytuł")
        {
        }

        /// <summary>The number and title entered, or null when the dialog is cancelled.</summary>
        public static TitledUnitData GetUnitData(string caption, string number, string markText)
        {
            using (var form = new NumberAndTitleForm(string.IsNullOrEmpty(markText) ? caption : caption + " (" + markText + ")"))
            {
                form.Box(0).Text = number ?? string.Empty;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                return new TitledUnitData { Number = form.Box(0).Text.Trim(), Title = form.Box(1).Text.Trim() };
            }
        }
    }
}

namespace VELVENEX.Editor.Core
{
    /// <summary>
    /// Asks for the issuing body's signature list: the body's name, the date and one signature a
    /// line, its parts (first name, surname, degree, function) split by semicolons.
    /// </summary>
    public class LegislativeBodySignatureList : Forms.EditorInputForm
    {
        public LegislativeBodySignatureList() : base("Lista podpisów organu", "Nazwa organu", "Data (rrrr-mm-dd)", "Podpisy: imię; nazwisko; stopień; funkcja")
        {
            SetMultiline(2, 120);
        }

        public static SignatureDataList GetSignatureListData()
        {
            return GetSignatureListData(null);
        }

        /// <summary>The list entered (starting from data when given), or null when the dialog is cancelled.</summary>
        public static SignatureDataList GetSignatureListData(SignatureDataList data)
        {
            using (var form = new LegislativeBodySignatureList())
            {
                if (data != null)
                {
                    form.Box(0).Text = data.LegislativeBodyName;
                    form.Box(1).Text = data.Date == DateTime.MinValue ? string.Empty : data.Date.ToString("yyyy-MM-dd");
                    form.Box(2).Text = string.Join(Environment.NewLine, (data.Signatures ?? new SignatureData[0])
                        .Select(s => string.Join("; ", s.FirstName, s.Surname, s.UniversityDegree, s.Function)));
                }
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                DateTime date;
                DateTime.TryParse(form.Box(1).Text, out date);
                return new SignatureDataList
                {
                    LegislativeBodyName = form.Box(0).Text.Trim(),
                    Date = date,
                    Signatures = form.Box(2).Lines.Where(l => l.Trim().Length > 0).Select(l =>
                    {
                        var parts = l.Split(';').Select(p => p.Trim()).Concat(Enumerable.Repeat(string.Empty, 4)).ToArray();
                        return new SignatureData { FirstName = parts[0], Surname = parts[1], UniversityDegree = parts[2], Function = parts[3] };
                    }).ToArray()
                };
            }
        }
    }

    /// <summary>Where the signature stands in a two-cell row (SignatureFormData.Alignment).</summary>
    public static class TableRowAlignment
    {
        public const int Left = 0;
        public const int Right = 1;
    }

    /// <summary>The same values under the name the manually formatted signature uses.</summary>
    public static class SignatureFormDataAlignment
    {
        public const int Left = TableRowAlignment.Left;
        public const int Right = TableRowAlignment.Right;
    }

    /// <summary>How the signatory signs for someone else (SignatureFormData.AuthorityType): in their stead, or "z up.".</summary>
    public static class AuthorityType
    {
        public const int InsteadOf = 0;
        public const int UnderTheAuthorityOf = 1;
    }

    /// <summary>The same values under the name the manually formatted signature uses.</summary>
    public static class SignatureAuthorityType
    {
        public const int InsteadOf = AuthorityType.InsteadOf;
        public const int Under = AuthorityType.UnderTheAuthorityOf;
    }

    /// <summary>Asks for one signature: name, title, function, "z up." and its side.</summary>
    public class AddSignatureForm : Forms.EditorInputForm
    {
        private readonly CheckBox underAuthority = new CheckBox { Text = "z upoważnienia (z up.)", AutoSize = true, Dock = DockStyle.Top };
        private readonly CheckBox right = new CheckBox { Text = "po prawej stronie", AutoSize = true, Dock = DockStyle.Top, Checked = true };
        private SignatureFormData data = new SignatureFormData();

        /// <summary>
        /// Opened from the options by the administrator, to edit the signatures offered to every
        /// document rather than one document's signature.
        /// </summary>
        public bool AdminMode { get; set; }

        public AddSignatureForm() : base("Podpis", "Imię", "Nazwisko", "Tytuł", "Funkcja", "Zatwierdził")
        {
            Controls.Add(underAuthority);
            Controls.Add(right);
            Height += 50;
        }

        public void LoadData(SignatureFormData value)
        {
            data = value ?? new SignatureFormData();
            Box(0).Text = data.FirstName;
            Box(1).Text = data.LastName;
            Box(2).Text = data.Title;
            Box(3).Text = data.Function;
            Box(4).Text = data.ApprovedBy;
            underAuthority.Checked = data.AuthorityType == AuthorityType.UnderTheAuthorityOf;
            right.Checked = data.Alignment == TableRowAlignment.Right;
        }

        public SignatureFormData GetData()
        {
            return new SignatureFormData
            {
                FirstName = Box(0).Text.Trim(),
                LastName = Box(1).Text.Trim(),
                Title = Box(2).Text.Trim(),
                Function = Box(3).Text.Trim(),
                ApprovedBy = Box(4).Text.Trim(),
                AuthorityType = underAuthority.Checked ? AuthorityType.UnderTheAuthorityOf : AuthorityType.InsteadOf,
                Alignment = right.Checked ? TableRowAlignment.Right : TableRowAlignment.Left,
                Type = data.Type
            };
        }
    }
}
