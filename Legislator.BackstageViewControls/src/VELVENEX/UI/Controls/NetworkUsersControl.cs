/*
 * Shows, under a bold header, an HTML-enabled label listing the computers that use the license.
 * After the designer code builds the control, the caller calls LoadData, which reads the license
 * through the injected controller and writes either the machine list or a red error message into
 * the label.
 */
using DevExpress.XtraEditors;
using Solmeren.ProjectsCommon.LegalAct.Lic;
using VELVENEX.Configuration;
using System.ComponentModel;
using DevExpress.XtraRichEdit;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using Legislator.Security.Network.Controllers;

namespace VELVENEX.UI.Controls
{
  public class NetworkUsersControl : XtraUserControl
  {

    /// <summary>
    /// Assigned only by the constructor that takes it; LoadData dereferences it, so the control
    /// must be created with that constructor before loading.
    /// </summary>
    private ILicFileControllerSingleton licFileController;

    #region Consturctor, Dispose

    public NetworkUsersControl()
    {
      InitializeComponent();
    }

    public NetworkUsersControl(ILicFileControllerSingleton licFileController)
      : this()
    {
      this.licFileController = licFileController;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private IContainer components;
    private DevExpress.XtraEditors.LabelControl lblMruHeader;
    private DevExpress.XtraEditors.LabelControl lbl;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblMruHeader = new DevExpress.XtraEditors.LabelControl();
      this.lbl = new DevExpress.XtraEditors.LabelControl();
      this.SuspendLayout();
      // 
      // lblMruHeader
      // 
      this.lblMruHeader.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
      this.lblMruHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.lblMruHeader.Dock = DockStyle.Top;
      this.lblMruHeader.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
      this.lblMruHeader.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
      this.lblMruHeader.LineVisible = true;      
      this.lblMruHeader.Location = new System.Drawing.Point(0, 0);
      this.lblMruHeader.Name = "lblMruHeader";
      this.lblMruHeader.Padding = new Padding(5, 0, 0, 0);
      this.lblMruHeader.Size = new System.Drawing.Size(375, 32);
      this.lblMruHeader.TabIndex = 19;
      this.lblMruHeader.Text = "   Użytkownicy wersji sieciowej";
      // 
      // lbl
      // 
      this.lbl.AllowHtmlString = true;
      this.lbl.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      this.lbl.AutoSizeMode = LabelAutoSizeMode.Vertical;            
      this.lbl.Dock = DockStyle.Top;
      this.lbl.Location = new System.Drawing.Point(0, 32);
      this.lbl.Name = "lbl";
      this.lbl.Padding = new Padding(10, 5, 5, 0);
      this.lbl.Size = new System.Drawing.Size(375, 5);
      this.lbl.TabIndex = 20;
      // 
      // NetworkUsersControl
      // 
      this.Appearance.BackColor = Color.Transparent;
      this.Appearance.Options.UseBackColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lbl);
      this.Controls.Add(this.lblMruHeader);
      this.Name = "NetworkUsersControl";
      this.Size = new System.Drawing.Size(375, 299);
      this.ResumeLayout(false);
    }

    #endregion

    #endregion

    #region

    /// <summary>
    /// Returns the control itself so creation and loading can be chained in one expression.
    /// </summary>
    public NetworkUsersControl LoadData()
    { 
      try
      {           
        var lic = licFileController.GetLicFile();

        if (lic != null)
        {
          // When there are no users, the label keeps its previous text.
          if (lic.Users != null && lic.Users.Count() > 0)
          {  
            string _text = string.Empty;
            if (lic.Users != null && lic.Users.Count() > 0)
            {
              _text = "<b>Z licencji korzystają następujące komputery</b>:";
              foreach (LicUser user in lic.Users)
              {
                // For ComputerName "PC1" and UserName "admin" this appends a new line " - PC1
                // admin"; an empty UserName leaves just " - PC1".
                _text += "\r\n - " + user.ComputerName;
                if (!string.IsNullOrEmpty(user.UserName))
                {
                  _text += " " + user.UserName;
                }
              }
            }
            this.lbl.Text = _text;
          }
        }
        else
        {
          // A missing license is turned into an exception so the catch below reports it the same
          // way as any other failure.
          throw new System.Exception("Nie znaleziono pliku licencji VELVENEX.UI.LIC w katalogu aplikacji!");
        }
      }
      catch (System.Exception ex)
      {
       // Because the label allows HTML strings, the color tag renders as red text, followed on the
       // next line by the exception message.
       this.lbl.Text  = "<color=red>Nie udało się pobrać informacji o licencjach</color>.\r\n" + ex.Message;
      }

      return this;
    }

    #endregion
  }
}
