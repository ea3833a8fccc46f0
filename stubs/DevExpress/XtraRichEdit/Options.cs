// Stand-in for DevExpress XtraRichEdit (the options of RichEditControl that its callers set and the control follows), written for this project.
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit
{
    public enum RichEditTableGridLinesVisibility { Auto, Visible, Hidden }
    public enum RichEditCommentVisibility { Auto, Visible, Hidden }

    /// <summary>The settings of one editor, grouped as its callers reach them (Options.Behavior.ShowPopupMenu, ...).</summary>
    public class RichEditControlOptions
    {
        public BehaviorOptions Behavior { get; } = new BehaviorOptions();
        public FieldOptions Fields { get; } = new FieldOptions();
        public RulerOptions HorizontalRuler { get; } = new RulerOptions();
        public RulerOptions VerticalRuler { get; } = new RulerOptions();
        public MailMergeOptions MailMerge { get; } = new MailMergeOptions();
        public HyperlinkOptions Hyperlinks { get; } = new HyperlinkOptions();
        public CommentOptions Comments { get; } = new CommentOptions();
        public DocumentSaveOptions DocumentSaveOptions { get; } = new DocumentSaveOptions();
        public TableOptions TableOptions { get; } = new TableOptions();
        public DocumentCapabilitiesOptions DocumentCapabilities { get; } = new DocumentCapabilitiesOptions();
        public SpellCheckerOptions SpellChecker { get; } = new SpellCheckerOptions();
    }

    /// <summary>ShowPopupMenu decides whether a right click shows the editor's menu; Drag and Drop whether text may be dragged in or out.</summary>
    public class BehaviorOptions
    {
        public DocumentCapability Drag { get; set; }
        public DocumentCapability Drop { get; set; }
        public DocumentCapability ShowPopupMenu { get; set; }
        internal static bool Allowed(DocumentCapability c) { return c != DocumentCapability.Disabled && c != DocumentCapability.Hidden; }
    }

    public class FieldOptions
    {
        public bool UseCurrentCultureDateTimeFormat { get; set; } = true;
    }

    public class RulerOptions
    {
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public class MailMergeOptions
    {
        public bool KeepLastParagraph { get; set; }
    }

    /// <summary>ModifierKeys are the keys held with a click that follows a link; ShowToolTip shows the link's address when the mouse rests on it.</summary>
    public class HyperlinkOptions
    {
        public Keys ModifierKeys { get; set; } = Keys.Control;
        public bool ShowToolTip { get; set; } = true;
    }

    public class CommentOptions
    {
        public RichEditCommentVisibility Visibility { get; set; } = RichEditCommentVisibility.Visible;
    }

    /// <summary>Where and how the parameterless SaveDocument writes: the file and format last loaded or saved.</summary>
    public class DocumentSaveOptions
    {
        public string CurrentFileName { get; set; }
        public DocumentFormat CurrentFormat { get; set; }
        public DocumentFormat DefaultFormat { get; set; } = DocumentFormat.Rtf;
    }

    public class TableOptions
    {
        public RichEditTableGridLinesVisibility GridLines { get; set; }
    }

    public class DocumentCapabilitiesOptions
    {
        public DocumentCapability HeadersFooters { get; set; }
        public DocumentCapability Bookmarks { get; set; }
        public DocumentCapability FloatingObjects { get; set; }
        public DocumentCapability ParagraphFrames { get; set; }
    }

    public class SpellCheckerOptions
    {
        public bool AutoDetectDocumentCulture { get; set; } = true;
    }
}
