/*
 * Defines a custom hyperlink editor and adds it to the DevExpress editor registry. Register binds
 * EditorName to the editor, its repository item, the stock HyperLinkEditViewInfo and the custom
 * painter. Both static constructors call Register, so whichever class is touched first triggers
 * registration.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using System.Drawing;
namespace DevExpress.XtraEditors.Repository
{
    [UserRepositoryItem("Register")]
    public class SolmerenRepositoryItemHyperLinkEdit : RepositoryItemHyperLinkEdit
    {
        internal const string EditorName = "MyHyperLinkEdit";

        static SolmerenRepositoryItemHyperLinkEdit()
        {
            Register();
        }
        public SolmerenRepositoryItemHyperLinkEdit()
            : base()
        {
        }
        public static void Register()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(SolmerenHyperLinkEdit), typeof(SolmerenRepositoryItemHyperLinkEdit), typeof(HyperLinkEditViewInfo), new SolmerenHyperLinkEditPainter(), true, null));
        }
        public override string EditorTypeName { get { return EditorName; } }
    }

    public class SolmerenHyperLinkEdit : HyperLinkEdit
    {
        static SolmerenHyperLinkEdit()
        {
            SolmerenRepositoryItemHyperLinkEdit.Register();
        }

        public SolmerenHyperLinkEdit()
        {
            this.Properties.Appearance.Changed += new System.EventHandler(Appearance_Changed);
        }

        /// <summary>
        /// Re-entrance guard: setting UseFont can raise Changed again, and a nonzero counter makes
        /// that nested call return at once instead of recursing.
        /// </summary>
        int lockUpdate;

        void Appearance_Changed(object sender, System.EventArgs e)
        {
            if (lockUpdate != 0) return;
            lockUpdate++;
            try
            {
                Properties.Appearance.Options.UseFont = true;
            }
            finally
            {
                // Runs in finally so a throwing setter cannot leave the handler blocked for good.
                lockUpdate--;
            }
        }
    }

    public class SolmerenHyperLinkEditPainter : HyperLinkEditPainter
    {
        protected override void DrawString(DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs info, Rectangle bounds, string text, AppearanceObject appearance)
        {
            HyperLinkEditViewInfo vi = info.ViewInfo as HyperLinkEditViewInfo;
            // With an owner editor the stock painter draws; only when OwnerEdit is null does the
            // custom path below run.
            if (vi.OwnerEdit != null)
            {
                base.DrawString(info, bounds, text, appearance);
                return;
            }
            Brush brush = info.Cache.GetSolidBrush(vi.IsCellSelected ? appearance.ForeColor : vi.GetTextColor());
            // ORing with Regular (value 0) keeps the appearance font's style unchanged.
            Font font = ResourceCache.DefaultCache.GetFont(appearance.Font, appearance.Font.Style | FontStyle.Regular);
            appearance.DrawString(info.Cache, text, bounds, font, brush, appearance.GetStringFormat(info.ViewInfo.DefaultTextOptions));
        }
    }
}
