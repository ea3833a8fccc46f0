/*
 * Hosts a WPF fixed-document viewer inside this Windows Forms control and re-raises the viewer's
 * link clicks as its own LinkClicked event. Each LoadFile call clears the old hosted viewer,
 * builds a fresh one in a docked ElementHost, and then loads the file.
 */
namespace Solmeren.WindowsForms.ControlLibrary.Xps {
    public partial class FixedDocumentViewerWindowsControl : System.Windows.Forms.UserControl {
        public event Solmeren.Wpf.ControlLibrary.Xps.XpsLinkClickedEventHandler LinkClicked;

        public FixedDocumentViewerWindowsControl() {
            InitializeComponent();
        }

        public void LoadFile(string filePath) {
            // The old WPF viewer is detached from its host before Controls.Clear removes the host.
            foreach (object v in Controls) {
                if (v is System.Windows.Forms.Integration.ElementHost) {
                    (v as System.Windows.Forms.Integration.ElementHost).Child = null;
                }
            }
            Controls.Clear();
            // DoEvents processes pending window messages between each setup step.
            System.Windows.Forms.Application.DoEvents();
            Solmeren.Wpf.ControlLibrary.Xps.FixedDocumentViewerControl x = new Solmeren.Wpf.ControlLibrary.Xps.FixedDocumentViewerControl();
            x.LinkClicked += new Solmeren.Wpf.ControlLibrary.Xps.XpsLinkClickedEventHandler(v_LinkClicked);
            System.Windows.Forms.Application.DoEvents();
            System.Windows.Forms.Integration.ElementHost ctrl;
            ctrl = new System.Windows.Forms.Integration.ElementHost {
                Dock = System.Windows.Forms.DockStyle.Fill,
                Child = x
            };
            System.Windows.Forms.Application.DoEvents();
            Controls.Add(ctrl);
            System.Windows.Forms.Application.DoEvents();
            // The file is loaded only after the host has been added to Controls.
            x.LoadFile(filePath);
        }

        private void v_LinkClicked(object sender, Solmeren.Wpf.ControlLibrary.Xps.LinkClickedArgs e) {
            // Passes on the viewer's sender and arguments unchanged; nothing happens when no one
            // is subscribed.
            LinkClicked?.Invoke(sender, e);
        }
    }
}
