using System;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.Export;
using Legislator.Editor.Services.Commands.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVENEX.Editor.UI.Controls.Ribbon {
    /// <summary>
    /// Element wstęgi powiązany z edytorem RichEditControl i z oknem edytora.
    /// </summary>
    public class LegislatorBarButtonItemEx : LegislatorBarButtonItem {

        /// <summary>
        /// Okno w którym znajduje się aktualnie aktywny edytor.
        /// </summary>
        protected EditorForm Window {
            // Looked up from the hosting form on every access, so it is null when there is no
            // editor or when its form is not an EditorForm. Callers that dereference it need one
            // of those checks first.
            get {
                if (Editor.IsNotNull()) {
                    return Editor.FindForm() as EditorForm;
                }
                return null;
            }
        }

        /// <summary>
        /// Inicjuje nową instancję i powiązuje ją z kontrolerem
        /// </summary>
        /// <param name="barManager"></param>
        /// <param name="caption"></param>
        public LegislatorBarButtonItemEx(BarManager barManager, string caption) : base(barManager, caption) {
        }

        /// <summary>
        /// Inicjuje instancje
        /// </summary>
        public LegislatorBarButtonItemEx() {
        }

        /// <summary>
        /// Inicjuje instancję z parametrami
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="largeGlyph"></param>
        /// <param name="controller"></param>
        public LegislatorBarButtonItemEx(string caption, Image largeGlyph, LegislatorRichEditBarController controller)
            : base(caption, largeGlyph, controller) {
        }
    }
}
