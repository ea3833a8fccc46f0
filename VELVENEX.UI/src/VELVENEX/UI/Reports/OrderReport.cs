/*
 * Fills a DevExpress order form from an OrderReportData object. It then either writes the form to
 * a PDF in the temp folder or shows it in a preview dialog. Both public entry points create a new
 * OrderReport, call PrepareReport to write every data label, and then export or show it inside a
 * using block, so the report is disposed afterwards. PrepareReport has to run first, because the
 * designer leaves placeholder text in the data labels. InitializeComponent builds the fixed
 * layout: a page header with a logo, address block and titles, and a detail band holding the
 * section headings and data labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using Solmeren.CommonClasses;
using Solmeren.ProjectsCommon.VELVENEX;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using VELVENEX.UI.Viewer;

namespace VELVENEX.UI.Reports {
    public class OrderReport : XtraReport {
        public OrderReport() {
            InitializeComponent();
        }

        /// <summary>
        /// Names the output file with a GUID string inside the temp path, so repeated calls should
        /// not collide. Nothing here deletes the file, so it stays behind after the method returns.
        /// The method returns that path only if the file exists after export; otherwise it returns
        /// null.
        /// </summary>
        public static string GetOrderReportPDF(OrderReportData reportData) {
            string fileName = Path.Combine(Path.GetTempPath(), ApxLicenseHelper.GetGuidString() + ".pdf");
            using (OrderReport frm = new OrderReport()) {
                PrepareReport(reportData, frm);

                // Turns on compression and high JPEG quality for the embedded logo, and stops the
                // PDF from opening a print dialog.
                PdfExportOptions options = new PdfExportOptions();
                options.Compressed = true;
                options.ImageQuality = PdfJpegImageQuality.High;
                options.ShowPrintDialogOnOpen = false;

                // The PDF's application and author metadata come from the executing assembly's
                // title and company attributes.
                AssemblyInformation assemblyInformation = new AssemblyInformation(System.Reflection.Assembly.GetExecutingAssembly());    
                options.DocumentOptions.Application = assemblyInformation.Title;
                options.DocumentOptions.Author = assemblyInformation.Company;
                options.DocumentOptions.Keywords = "zamówienie";
                options.DocumentOptions.Subject = "Zamówienie na Edytor Aktów Prawnych XML";
                options.DocumentOptions.Title = "Zamówienie"; 

                frm.ExportToPdf(fileName, options);                
            }

            if(File.Exists(fileName)) {
                return fileName;
            }

            return null;
        }

        /// <summary>
        /// Builds the same content as the PDF path and hands the report to the preview dialog. The
        /// report is disposed as soon as ShowCustomPreviewDialog returns.
        /// </summary>
        public static void ShowOrderReport(OrderReportData reportData) {
            using (OrderReport frm = new OrderReport()) {                
                PrepareReport(reportData, frm);

                ReportViewer.ShowCustomPreviewDialog(frm);
            }
        }

        /// <summary>
        /// Sets each data label to a Polish caption followed by its value. A null value passed to
        /// string.Format becomes an empty string, so the label shows only its caption.
        /// </summary>
        private static void PrepareReport(OrderReportData reportData, OrderReport frm) {
            frm.lblInstitutionName.Text = string.Format("Pełna nazwa urzędu: {0}", reportData.InstitutionName);
            frm.lblRegon.Text = string.Format("Regon: {0}", reportData.Regon);
            frm.lblTaxID.Text = string.Format("NIP: {0}", reportData.TaxID);
            frm.lblCustomerName.Text = string.Format("{0}", reportData.CustomerName);
            frm.lblCommune.Text = string.Format("Gmina: {0}", reportData.Commune);
            frm.lblDistrict.Text = string.Format("Powiat: {0}", reportData.District);
            frm.lblEmail.Text = string.Format("E-mail słuzbowy: {0}", reportData.Email);

            // Fax is optional. When it is missing, the label is cleared rather than showing a bare
            // "Faks:" caption.
            if(!string.IsNullOrEmpty(reportData.Fax)) {
                frm.lblFax.Text = string.Format("Faks: {0}", reportData.Fax);
            } else {
                frm.lblFax.Text = string.Empty;
            }
            
            frm.lblFirstName.Text = string.Format("Imię: {0}", reportData.FirstName);
            frm.lblFunction.Text = string.Format("Stanowisko służbowe: {0}", reportData.Function);
            frm.lblLicenseCount.Text = string.Format("Ilość licencji: {0}", reportData.LicenseCount);
            frm.lblPhone.Text = string.Format("Telefon: {0}", reportData.Phone);
            // The :C format uses the current culture's currency symbol and separators. As a
            // result, the printed prices depend on the culture of the machine.
            frm.lblPriceGross.Text = string.Format("{0:C} brutto", reportData.PriceGross);
            frm.lblPriceNetto.Text = string.Format("{0:C} netto", reportData.PriceNetto);
            frm.lblStreet.Text = string.Format("Ulica: {0}", reportData.Street);
            frm.lblState.Text = string.Format("Województwo: {0}", reportData.State);
            frm.lblSurname.Text = string.Format("Nazwisko: {0}", reportData.Surname);
            frm.lblZipCode.Text = string.Format("Kod pocztowy: {0}", reportData.ZipCode);
            // ApplicationType is printed as given, with no caption.
            frm.lblApplicationType.Text = reportData.ApplicationType;            
            frm.lblCity.Text = string.Format("Miejscowość: {0}", reportData.City);
            frm.lblBuildingNumber.Text = string.Format("Nr budynku: {0}", reportData.BuildingNumber);

            // Description is optional like Fax. It goes into a multiline label 408 by 158 units in
            // size near the bottom of the detail band.
            if(!string.IsNullOrEmpty(reportData.Description)) {
                frm.lblDescription.Text = string.Format("Uwagi: {0}", reportData.Description);
            } else {
                frm.lblDescription.Text = string.Empty;
            }
        }

        /// <summary>
        /// This field stays null because InitializeComponent never assigns it, so Dispose releases
        /// only the base report.
        /// </summary>
        private IContainer components = null;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel lblRegon;
        private DevExpress.XtraReports.UI.XRLabel lblTaxID;
        private DevExpress.XtraReports.UI.XRLabel lblInstitutionName;
        private DevExpress.XtraReports.UI.XRLabel lblCustomerName;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel lblStreet;
        private DevExpress.XtraReports.UI.XRLabel lblCity;
        private DevExpress.XtraReports.UI.XRLabel lblZipCode;
        private DevExpress.XtraReports.UI.XRLabel lblBuildingNumber;
        private DevExpress.XtraReports.UI.XRLabel lblCommune;
        private DevExpress.XtraReports.UI.XRLabel lblApplicationType;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel lblFunction;
        private DevExpress.XtraReports.UI.XRLabel lblEmail;
        private DevExpress.XtraReports.UI.XRLabel lblSurname;
        private DevExpress.XtraReports.UI.XRLabel lblFirstName;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel lblFax;
        private DevExpress.XtraReports.UI.XRLabel lblPhone;
        private DevExpress.XtraReports.UI.XRLabel lblState;
        private DevExpress.XtraReports.UI.XRLabel lblDistrict;
        private DevExpress.XtraReports.UI.XRLabel lblPriceGross;
        private DevExpress.XtraReports.UI.XRLabel lblPriceNetto;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel lblLicenseCount;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel lblDescription;
        
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The detail band is 642 units high. Paired fields sit in two columns at x 8 and x 275,
        /// with a 25-unit row step. Headings use bold Arial with a bottom border. The header logo
        /// is loaded from the class's embedded resources under "xrPictureBox1.Image" and stretched
        /// to 167 by 100 units.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VELVENEX.UI.Reports.OrderReport));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.lblPriceGross = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPriceNetto = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblLicenseCount = new DevExpress.XtraReports.UI.XRLabel();
            this.lblApplicationType = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblFunction = new DevExpress.XtraReports.UI.XRLabel();
            this.lblEmail = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSurname = new DevExpress.XtraReports.UI.XRLabel();
            this.lblFirstName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblFax = new DevExpress.XtraReports.UI.XRLabel();
            this.lblPhone = new DevExpress.XtraReports.UI.XRLabel();
            this.lblState = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDistrict = new DevExpress.XtraReports.UI.XRLabel();
            this.lblCommune = new DevExpress.XtraReports.UI.XRLabel();
            this.lblBuildingNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.lblStreet = new DevExpress.XtraReports.UI.XRLabel();
            this.lblCity = new DevExpress.XtraReports.UI.XRLabel();
            this.lblZipCode = new DevExpress.XtraReports.UI.XRLabel();
            this.lblCustomerName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRegon = new DevExpress.XtraReports.UI.XRLabel();
            this.lblTaxID = new DevExpress.XtraReports.UI.XRLabel();
            this.lblInstitutionName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDescription = new DevExpress.XtraReports.UI.XRLabel();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblPriceGross,
            this.lblPriceNetto,
            this.xrLabel7,
            this.lblLicenseCount,
            this.lblApplicationType,
            this.xrLabel6,
            this.lblFunction,
            this.lblEmail,
            this.lblSurname,
            this.lblFirstName,
            this.xrLabel5,
            this.lblFax,
            this.lblPhone,
            this.lblState,
            this.lblDistrict,
            this.lblCommune,
            this.lblBuildingNumber,
            this.lblStreet,
            this.lblCity,
            this.lblZipCode,
            this.lblCustomerName,
            this.xrLabel4,
            this.lblRegon,
            this.lblTaxID,
            this.lblInstitutionName,
            this.xrLabel3,
            this.lblDescription});
            this.Detail.Height = 642;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblPriceGross
            // 
            this.lblPriceGross.Location = new System.Drawing.Point(433, 625);
            this.lblPriceGross.Name = "lblPriceGross";
            this.lblPriceGross.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPriceGross.Size = new System.Drawing.Size(208, 17);
            this.lblPriceGross.StylePriority.UseTextAlignment = false;
            this.lblPriceGross.Text = "lblInstitutionName";
            this.lblPriceGross.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // lblPriceNetto
            // 
            this.lblPriceNetto.Location = new System.Drawing.Point(433, 600);
            this.lblPriceNetto.Name = "lblPriceNetto";
            this.lblPriceNetto.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPriceNetto.Size = new System.Drawing.Size(208, 17);
            this.lblPriceNetto.StylePriority.UseTextAlignment = false;
            this.lblPriceNetto.Text = "lblInstitutionName";
            this.lblPriceNetto.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel7
            // 
            this.xrLabel7.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrLabel7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabel7.Location = new System.Drawing.Point(433, 575);
            this.xrLabel7.Name = "xrLabel7";
            this.xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel7.Size = new System.Drawing.Size(208, 17);
            this.xrLabel7.StylePriority.UseBorders = false;
            this.xrLabel7.StylePriority.UseFont = false;
            this.xrLabel7.StylePriority.UseTextAlignment = false;
            this.xrLabel7.Text = "Wartość zamówienia";
            this.xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // lblLicenseCount
            // 
            this.lblLicenseCount.Location = new System.Drawing.Point(8, 458);
            this.lblLicenseCount.Name = "lblLicenseCount";
            this.lblLicenseCount.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblLicenseCount.Size = new System.Drawing.Size(633, 17);
            this.lblLicenseCount.Text = "lblInstitutionName";
            // 
            // lblApplicationType
            // 
            this.lblApplicationType.Location = new System.Drawing.Point(8, 433);
            this.lblApplicationType.Name = "lblApplicationType";
            this.lblApplicationType.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblApplicationType.Size = new System.Drawing.Size(633, 17);
            this.lblApplicationType.Text = "lblInstitutionName";
            // 
            // xrLabel6
            // 
            this.xrLabel6.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrLabel6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabel6.Location = new System.Drawing.Point(8, 408);
            this.xrLabel6.Name = "xrLabel6";
            this.xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel6.Size = new System.Drawing.Size(633, 17);
            this.xrLabel6.StylePriority.UseBorders = false;
            this.xrLabel6.StylePriority.UseFont = false;
            this.xrLabel6.Text = "Dane zamówienia";
            // 
            // lblFunction
            // 
            this.lblFunction.Location = new System.Drawing.Point(8, 375);
            this.lblFunction.Name = "lblFunction";
            this.lblFunction.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblFunction.Size = new System.Drawing.Size(633, 17);
            this.lblFunction.Text = "lblInstitutionName";
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(8, 350);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblEmail.Size = new System.Drawing.Size(633, 17);
            this.lblEmail.Text = "lblInstitutionName";
            // 
            // lblSurname
            // 
            this.lblSurname.Location = new System.Drawing.Point(8, 325);
            this.lblSurname.Name = "lblSurname";
            this.lblSurname.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblSurname.Size = new System.Drawing.Size(633, 17);
            this.lblSurname.Text = "lblInstitutionName";
            // 
            // lblFirstName
            // 
            this.lblFirstName.Location = new System.Drawing.Point(8, 300);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblFirstName.Size = new System.Drawing.Size(633, 17);
            this.lblFirstName.Text = "lblInstitutionName";
            // 
            // xrLabel5
            // 
            this.xrLabel5.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrLabel5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabel5.Location = new System.Drawing.Point(8, 275);
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel5.Size = new System.Drawing.Size(633, 17);
            this.xrLabel5.StylePriority.UseBorders = false;
            this.xrLabel5.StylePriority.UseFont = false;
            this.xrLabel5.Text = "Osoba składająca zamówienie";
            // 
            // lblFax
            // 
            this.lblFax.Location = new System.Drawing.Point(275, 250);
            this.lblFax.Name = "lblFax";
            this.lblFax.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblFax.Size = new System.Drawing.Size(367, 17);
            this.lblFax.Text = "lblInstitutionName";
            // 
            // lblPhone
            // 
            this.lblPhone.Location = new System.Drawing.Point(8, 250);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblPhone.Size = new System.Drawing.Size(258, 17);
            this.lblPhone.Text = "lblInstitutionName";
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(275, 225);
            this.lblState.Name = "lblState";
            this.lblState.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblState.Size = new System.Drawing.Size(367, 17);
            this.lblState.Text = "lblInstitutionName";
            // 
            // lblDistrict
            // 
            this.lblDistrict.Location = new System.Drawing.Point(8, 225);
            this.lblDistrict.Name = "lblDistrict";
            this.lblDistrict.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblDistrict.Size = new System.Drawing.Size(258, 17);
            this.lblDistrict.Text = "lblInstitutionName";
            // 
            // lblCommune
            // 
            this.lblCommune.Location = new System.Drawing.Point(275, 200);
            this.lblCommune.Name = "lblCommune";
            this.lblCommune.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblCommune.Size = new System.Drawing.Size(367, 17);
            this.lblCommune.Text = "lblInstitutionName";
            // 
            // lblBuildingNumber
            // 
            this.lblBuildingNumber.Location = new System.Drawing.Point(8, 200);
            this.lblBuildingNumber.Name = "lblBuildingNumber";
            this.lblBuildingNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblBuildingNumber.Size = new System.Drawing.Size(258, 17);
            this.lblBuildingNumber.Text = "lblInstitutionName";
            // 
            // lblStreet
            // 
            this.lblStreet.Location = new System.Drawing.Point(275, 175);
            this.lblStreet.Name = "lblStreet";
            this.lblStreet.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblStreet.Size = new System.Drawing.Size(367, 17);
            this.lblStreet.Text = "lblInstitutionName";
            // 
            // lblCity
            // 
            this.lblCity.Location = new System.Drawing.Point(8, 175);
            this.lblCity.Name = "lblCity";
            this.lblCity.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblCity.Size = new System.Drawing.Size(258, 17);
            this.lblCity.Text = "lblInstitutionName";
            // 
            // lblZipCode
            // 
            this.lblZipCode.Location = new System.Drawing.Point(8, 150);
            this.lblZipCode.Name = "lblZipCode";
            this.lblZipCode.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblZipCode.Size = new System.Drawing.Size(633, 17);
            this.lblZipCode.Text = "lblInstitutionName";
            // 
            // lblCustomerName
            // 
            this.lblCustomerName.Location = new System.Drawing.Point(8, 117);
            this.lblCustomerName.Name = "lblCustomerName";
            this.lblCustomerName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblCustomerName.Size = new System.Drawing.Size(633, 17);
            this.lblCustomerName.Text = "lblInstitutionName";
            // 
            // xrLabel4
            // 
            this.xrLabel4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabel4.Location = new System.Drawing.Point(8, 83);
            this.xrLabel4.Multiline = true;
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel4.Size = new System.Drawing.Size(375, 33);
            this.xrLabel4.StylePriority.UseFont = false;
            this.xrLabel4.Text = "Imię i nazwisko oraz stanowisko służbowe osoby upoważnionej do złożenia zamówienia" +
                " w imieniu Urzędu: ";
            // 
            // lblRegon
            // 
            this.lblRegon.Location = new System.Drawing.Point(275, 58);
            this.lblRegon.Name = "lblRegon";
            this.lblRegon.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblRegon.Size = new System.Drawing.Size(367, 17);
            this.lblRegon.Text = "lblInstitutionName";
            // 
            // lblTaxID
            // 
            this.lblTaxID.Location = new System.Drawing.Point(8, 58);
            this.lblTaxID.Name = "lblTaxID";
            this.lblTaxID.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblTaxID.Size = new System.Drawing.Size(208, 17);
            this.lblTaxID.Text = "lblInstitutionName";
            // 
            // lblInstitutionName
            // 
            this.lblInstitutionName.Location = new System.Drawing.Point(8, 33);
            this.lblInstitutionName.Name = "lblInstitutionName";
            this.lblInstitutionName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblInstitutionName.Size = new System.Drawing.Size(633, 17);
            this.lblInstitutionName.Text = "lblInstitutionName";
            // 
            // xrLabel3
            // 
            this.xrLabel3.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrLabel3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabel3.Location = new System.Drawing.Point(8, 8);
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel3.Size = new System.Drawing.Size(633, 17);
            this.xrLabel3.StylePriority.UseBorders = false;
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.Text = "Dane Urzędu";
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(8, 483);
            this.lblDescription.Multiline = true;
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lblDescription.Size = new System.Drawing.Size(408, 158);
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel8,
            this.xrLabel2,
            this.xrLabel1,
            this.xrPictureBox1});
            this.PageHeader.Height = 205;
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.PageHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel8
            // 
            this.xrLabel8.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabel8.Location = new System.Drawing.Point(8, 183);
            this.xrLabel8.Name = "xrLabel8";
            this.xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel8.Size = new System.Drawing.Size(633, 17);
            this.xrLabel8.StylePriority.UseFont = false;
            this.xrLabel8.StylePriority.UseTextAlignment = false;
            this.xrLabel8.Text = "NA EDYTOR AKTÓW PRAWNYCH XML";
            this.xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel2
            // 
            this.xrLabel2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabel2.Location = new System.Drawing.Point(8, 158);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.Size = new System.Drawing.Size(633, 17);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = "ZAMÓWIENIE";
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel1
            // 
            this.xrLabel1.Font = new System.Drawing.Font("Arial", 9.75F);
            this.xrLabel1.Location = new System.Drawing.Point(17, 8);
            this.xrLabel1.Multiline = true;
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.Size = new System.Drawing.Size(383, 150);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.Text = @"Przykładowa Firma Programistyczna
NIP: 000-000-00-00
Regon: 000000000
00-000 Przykładowo
ul. Przykładowa 1/1

Biuro Handlowe:
00-001 Przykładowo
ul. Testowa 2
";
            // 
            // xrPictureBox1
            // 
            this.xrPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("xrPictureBox1.Image")));
            this.xrPictureBox1.Location = new System.Drawing.Point(475, 8);
            this.xrPictureBox1.Name = "xrPictureBox1";
            this.xrPictureBox1.Size = new System.Drawing.Size(167, 100);
            this.xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // OrderReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.PageHeader});
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Version = "9.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
