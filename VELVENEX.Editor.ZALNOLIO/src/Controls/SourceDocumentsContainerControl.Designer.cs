namespace VELVENEX.Editor.ZALNOLIO.Controls
{
    partial class SourceDocumentsContainerControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup2 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup3 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup4 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup5 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup6 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup7 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup8 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup9 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup10 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup11 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup12 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup13 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup14 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup15 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup16 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup17 = new DevExpress.XtraNavBar.NavBarGroup();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
            this.SuspendLayout();
            // 
            // navBarControl
            // 
            this.navBarControl.ActiveGroup = this.navBarGroup12;
            this.navBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1,
            this.navBarGroup2,
            this.navBarGroup3,
            this.navBarGroup4,
            this.navBarGroup5,
            this.navBarGroup6,
            this.navBarGroup7,
            this.navBarGroup8,
            this.navBarGroup9,
            this.navBarGroup10,
            this.navBarGroup11,
            this.navBarGroup12,
            this.navBarGroup13,
            this.navBarGroup14,
            this.navBarGroup15,
            this.navBarGroup16,
            this.navBarGroup17});
            this.navBarControl.Location = new System.Drawing.Point(0, 0);
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.NavigationPaneGroupClientHeight = 500;
            this.navBarControl.OptionsNavPane.ExpandedWidth = 365;
            this.navBarControl.OptionsNavPane.ShowExpandButton = false;
            this.navBarControl.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControl.Size = new System.Drawing.Size(365, 654);
            this.navBarControl.StoreDefaultPaintStyleName = true;
            this.navBarControl.TabIndex = 0;
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "navBarGroup1";
            this.navBarGroup1.LargeImage = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.ComparedDocument32;
            this.navBarGroup1.Name = "navBarGroup1";
            this.navBarGroup1.SmallImage = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.forcetesting_16x16;
            // 
            // navBarGroup2
            // 
            this.navBarGroup2.Caption = "navBarGroup2";
            this.navBarGroup2.LargeImage = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.OriginalDocument32;
            this.navBarGroup2.Name = "navBarGroup2";
            // 
            // navBarGroup3
            // 
            this.navBarGroup3.Caption = "navBarGroup3";
            this.navBarGroup3.LargeImage = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.ComparedDocument32;
            this.navBarGroup3.Name = "navBarGroup3";
            // 
            // navBarGroup4
            // 
            this.navBarGroup4.Caption = "navBarGroup4";
            this.navBarGroup4.LargeImage = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.UnifiedDocument32;
            this.navBarGroup4.Name = "navBarGroup4";
            // 
            // navBarGroup5
            // 
            this.navBarGroup5.Caption = "navBarGroup5";
            this.navBarGroup5.LargeImage = global::VELVENEX.Editor.ZALNOLIO.Properties.Resources.UnifiedDocument32;
            this.navBarGroup5.Name = "navBarGroup5";
            // 
            // navBarGroup6
            // 
            this.navBarGroup6.Caption = "navBarGroup6";
            this.navBarGroup6.Name = "navBarGroup6";
            // 
            // navBarGroup7
            // 
            this.navBarGroup7.Caption = "navBarGroup7";
            this.navBarGroup7.Name = "navBarGroup7";
            // 
            // navBarGroup8
            // 
            this.navBarGroup8.Caption = "navBarGroup8";
            this.navBarGroup8.Name = "navBarGroup8";
            // 
            // navBarGroup9
            // 
            this.navBarGroup9.Caption = "navBarGroup9";
            this.navBarGroup9.Name = "navBarGroup9";
            // 
            // navBarGroup10
            // 
            this.navBarGroup10.Caption = "navBarGroup10";
            this.navBarGroup10.Name = "navBarGroup10";
            // 
            // navBarGroup11
            // 
            this.navBarGroup11.Caption = "navBarGroup11";
            this.navBarGroup11.Name = "navBarGroup11";
            // 
            // navBarGroup12
            // 
            this.navBarGroup12.Caption = "navBarGroup12";
            this.navBarGroup12.Expanded = true;
            this.navBarGroup12.Name = "navBarGroup12";
            // 
            // navBarGroup13
            // 
            this.navBarGroup13.Caption = "navBarGroup13";
            this.navBarGroup13.Name = "navBarGroup13";
            // 
            // navBarGroup14
            // 
            this.navBarGroup14.Caption = "navBarGroup14";
            this.navBarGroup14.Name = "navBarGroup14";
            // 
            // navBarGroup15
            // 
            this.navBarGroup15.Caption = "navBarGroup15";
            this.navBarGroup15.Name = "navBarGroup15";
            // 
            // navBarGroup16
            // 
            this.navBarGroup16.Caption = "navBarGroup16";
            this.navBarGroup16.Name = "navBarGroup16";
            // 
            // navBarGroup17
            // 
            this.navBarGroup17.Caption = "navBarGroup17";
            this.navBarGroup17.Name = "navBarGroup17";
            // 
            // SourceDocumentsContainerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navBarControl);
            this.Name = "SourceDocumentsContainerControl";
            this.Size = new System.Drawing.Size(365, 654);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraNavBar.NavBarControl navBarControl;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup2;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup3;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup4;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup5;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup6;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup7;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup8;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup9;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup10;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup11;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup12;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup13;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup14;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup15;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup16;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup17;
    }
}
