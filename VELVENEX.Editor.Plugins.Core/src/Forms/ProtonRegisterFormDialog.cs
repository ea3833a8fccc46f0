/*
 * Shows the registration dialog, checks its inputs and writes the editor's registration settings
 * as XML. RegisterApp stores the controller in a static field and resets a working file under the
 * local application-data Legislator folder. It then shows the dialog in a loop until the dialog is
 * cancelled or all five text boxes are filled. With valid input, createConfig builds the Register
 * document from the Get…Xml builders and saves it to the working file. A RegisterApi call made by
 * name then decides whether that file is copied to the target path or both files are deleted. The
 * static Controller must be set before GetAutologinXml or the Proxy button runs.
 */
using System;
using System.IO;
using System.Xml.Linq;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Plugins.Core.Extensions;
using VELVENEX.Editor.Plugins.Core.Security;
namespace VELVENEX.Editor.Plugins.Core.Forms;

internal partial class ProtonRegisterFormDialog
{
	public ProtonRegisterFormDialog()
	{
		// Builds and places every control; the Proxy button's Click handler is attached here.
		InitializeComponent();
	}

	/// <summary>
	/// Returns false when the dialog is cancelled or RegisterApi returns false, and true when
	/// RegisterApi returns true or null. configFilePath is overwritten only on a true result and
	/// deleted on a false one.
	/// </summary>
	public static bool RegisterApp(Controller controller, string configFilePath)
	{
        string legislatorAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");

        // Sprawdzenie, czy folder istnieje, jeśli nie - utworzenie go
        if (!Directory.Exists(legislatorAppDataPath))
        {
            Directory.CreateDirectory(legislatorAppDataPath);
        }

        // The working file has a fixed name, so each call reuses and overwrites the same file.
        string tempConfigFilePath = Path.Combine(legislatorAppDataPath, "Legislator.Data.conf");

        System.Windows.Forms.Form owner = null;
        // Stored in the static field because GetAutologinXml and btnProxy_Click read Controller,
        // not this parameter; each call replaces it for all dialogs.
        Controller = controller;
		owner = StringEx.MainForm(new object());
		using ProtonRegisterFormDialog f = new ProtonRegisterFormDialog();
		// Resets the working file to an empty Register root. Unless the file changes while the
		// dialog is open, createConfig finds no Proxy element here and falls back to the default
		// proxy settings.
		new XElement("Register").Save(tempConfigFilePath);
        while (true)
		{
			// Any result other than OK ends the loop and returns false. ShowDialog hides the form
			// rather than disposing it, so text typed earlier is still there when the dialog
			// reopens after a failed check.
			if (f.ShowDialog(owner) != System.Windows.Forms.DialogResult.OK)
			{
				break;
			}
			// All five fields must hold non-whitespace text. The first pass that meets this always
			// returns, so createConfig runs at most once per call.
			if (!string.IsNullOrWhiteSpace(f.txtSollalorAddress.Text) && !string.IsNullOrWhiteSpace(f.Login.Text) && !string.IsNullOrWhiteSpace(f.Password.Text) && !string.IsNullOrWhiteSpace(f.StandardKey.Text) && !string.IsNullOrWhiteSpace(f.PremiumKey.Text))
			{
				createConfig(controller, tempConfigFilePath, f);
                // The method is looked up by name and called with no arguments. Its result must be
                // null or a boxed bool, because a non-null value is cast to bool below.
                object obj = controller.Invoker.InvokeMethod("VELVENEX.UI.exe", "RegistrationForm", isStaticClass: true, "RegisterApi", Array.Empty<object>());
                if (obj != null)
				{
					bool isSuccess = (bool)obj;
                    if (!isSuccess)
                    {
                        // On rejection, both the working file and any existing target config are
                        // removed.
                        if (File.Exists(tempConfigFilePath))
                            File.Delete(tempConfigFilePath);
                        if (File.Exists(configFilePath))
                            File.Delete(configFilePath);
                    }
                    else
                    {
                        // Kopiowanie pliku tymczasowego do docelowej lokalizacji
                        File.Copy(tempConfigFilePath, configFilePath, true);
                    }
                    return isSuccess;
                }
				// A null RegisterApi result returns true straight away, without taking either the
				// delete branch or the copy branch above.
				return true;
			}
			// Shown after OK is pressed with any field blank; the loop then reopens the same
			// dialog.
			System.Windows.Forms.MessageBox.Show("Wszystkie pola w tym formularzu są wymagane!", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
		}
		return false;
	}

	/// <summary>
	/// Here configFilePath is the working file. A Proxy element found in the existing file is
	/// carried over unchanged. Every other section is rebuilt from the form or from fixed defaults,
	/// and the file is overwritten.
	/// </summary>
	private static void createConfig(Controller controller, string configFilePath, ProtonRegisterFormDialog frm)
	{
		XElement proxy = null;
		if (File.Exists(configFilePath))
		{
			XElement configElement = XElement.Load(configFilePath);
			if (configElement.Element("Proxy") != null)
			{
				proxy = configElement.Element("Proxy");
			}
		}
		// Children are written in argument order: Autologin, LegislatorLicenseKey, Institutions,
		// MagicLicenseCode, LegislativeBodies, EditorSettings, Administrative, SollalorSettings,
		// Proxy.
		XElement configFile = new XElement("Register", new XAttribute("DbName", "epoczta3_office"), new XAttribute("State", "Example Office"), new XAttribute("Url", "register.example"), new XAttribute("SplashDisabled", "false"), new XAttribute("Skin", "Office 2013 Dark Gray"), new XAttribute("Registered", "True"), frm.GetAutologinXml(), frm.GetLegislatorKeyXml(), frm.GetInstitutionXml(), frm.GetPremiumKeyXml(), frm.GetLegislativeBodyXml(), frm.GetEditorSettingsXml(), frm.GetAdministrativeXml(), frm.GetSollalorSettingsXml(), frm.GetProxyXml(proxy));
        configFile.Save(configFilePath);
	}

	private XElement GetLegislativeBodyXml()
	{
		// Always written empty; no form field fills it.
		return new XElement("LegislativeBodies");
	}

	private XElement GetInstitutionXml()
	{
		// Always written empty; no form field fills it.
		return new XElement("Institutions");
	}

	/// <summary>
	/// Returns the carried-over element as is; otherwise it returns a default with proxy use off,
	/// port 80, no credentials and an empty Address.
	/// </summary>
	private XElement GetProxyXml(XElement proxy)
	{
		if (proxy != null)
		{
			return proxy;
		}
		return new XElement("Proxy", new XAttribute("CustomProxy", "False"), new XAttribute("Local", "False"), new XAttribute("UseProxy", "False"), new XAttribute("Port", "80"), new XAttribute("CredentialsType", "None"), new XAttribute("UserName", ""), new XAttribute("Password", ""), new XAttribute("Domain", ""), new XElement("Address"));
	}

	private XElement GetSollalorSettingsXml()
	{
		string sollalorNavigateUrl = txtSollalorAddress.Text;
		// The check is case-insensitive and runs on a trimmed copy. A value that already starts
		// with http or HTTPS is kept untrimmed, with any leading or trailing spaces.
		if (!sollalorNavigateUrl.Trim().ToLower().StartsWith("http"))
		{
			sollalorNavigateUrl = "http://" + sollalorNavigateUrl.Trim();
		}
		string sollalorWebServicesUri = sollalorNavigateUrl;
		if (!sollalorWebServicesUri.EndsWith("/"))
		{
			sollalorWebServicesUri += "/";
		}
		sollalorWebServicesUri += "ws";
		return new XElement("SollalorSettings", new XAttribute("UsePartTransferMode", "false"), new XAttribute("GlobalManager", "true"), new XAttribute("SollalorLogin", ""), new XAttribute("SollalorPassword", ""), new XAttribute("UseSollalorAutologin", "True"), new XAttribute("IsSollalorAccountCreated", "False"), new XAttribute("SollalorServiceUrl", sollalorWebServicesUri), new XAttribute("SollalorNavigateUrl", sollalorNavigateUrl));
	}

	private XElement GetAutologinXml()
	{
		string encryptedPassword = string.Empty;
		// Encrypts the password by a call made by name through the static Controller. If the call
		// returns null, the Password attribute is written as an empty string; the login is stored
		// as typed.
		object obj = Controller.Invoker.InvokeMethod("Solmeren.Common.Cryptography", "CryptographyProvider", isStaticClass: true, "Encrypt", Password.Text);
		if (obj != null)
		{
			encryptedPassword = obj.ToString();
		}
		return new XElement("Autologin", new XAttribute("Login", Login.Text), new XAttribute("Password", encryptedPassword), new XAttribute("UseAutologin", "False"), new XAttribute("UseLogin", "False"));
	}

	private XElement GetLegislatorKeyXml()
	{
		// The key is stored as element text, so characters such as < or & are escaped when the
		// document is saved.
		return new XElement("LegislatorLicenseKey", new XText(StandardKey.Text));
	}

	private XElement GetPremiumKeyXml()
	{
		// The premium key from the form is stored under the MagicLicenseCode element name.
		return new XElement("MagicLicenseCode", new XText(PremiumKey.Text));
	}

	private XElement GetEditorSettingsXml()
	{
		// Fixed defaults only; no form field affects EditorSettings.
		return new XElement("EditorSettings", new XElement("Logic", new XText("0")), new XElement("ParagraphAlignmentLogic", new XText("0")), new XElement("SpellCheckAsYouType", new XText("False")), new XElement("UseSpellChecker", new XText("True")), new XElement("UseLegalBasisFinder", new XText("False")), new XElement("RunLegalisWithDocument", new XText("False")), new XElement("BestiaDatabaseServer", new XText("")), new XElement("BestiaDatabaseUserId", new XText("")), new XElement("BestiaDatabasePassword", new XText("")), new XElement("BestiaDatabaseName", new XText("")), new XElement("WizjaConfigLocation", new XText("")), new XElement("StartPageSOLLALORVisibility", new XText("False")), new XElement("StartPageImportBestiaVisibility", new XText("False")), new XElement("StartPageNewLegalActVisibility", new XText("False")), new XElement("StartPageOpenLegalActVisibility", new XText("False")), new XElement("StartPageMINEROVisibility", new XText("False")), new XElement("StartPageSipVisibility", new XText("False")), new XElement("LastLegalActType", new XText("uchwala")), new XElement("RequestFirstName", new XText("")), new XElement("RequestSurname", new XText("")), new XElement("RequestFunction", new XText("")), new XElement("AllowParagraphs", new XText("False")), new XElement("AllowAttachmentsParagraphs", new XText("True")), new XElement("GenerateSimpleXmlInAttachments", new XText("False")), new XElement("UserName", new XText("")), new XElement("Initials", new XText("")), new XElement("UserFunction", new XText("")), new XElement("UserPhone", new XText("")), new XElement("LegalisKey", new XText("")), new XElement("AppendSignatureListToPdf", new XText("False")), new XElement("OpenPdfInPreviewWindow", new XText("False")), new XElement("CreateDocumentsWithEmptyDate", new XText("False")), new XElement("DisableRemovingOrphansAndWidows", new XText("False")), new XElement("DisableStartPage", new XText("True")), new XElement("ShowLegalisInsideEditor", new XText("False")), new XElement("RebuildLegalBasisWithoutFootnotes", new XText("False")), new XElement("RebuildLegalBasisWithoutFootnotesCount", new XText("0")), new XElement("UseDefaultSkin", new XText("False")), new XElement("DisableSpartakus", new XText("True")), new XElement("AppendConsolidationInfoWhenRebuildLegalBasis", new XText("False")), new XElement("AppendLegalBasisChangesInfoText", new XText("False")), new XElement("ShowWordTemplateAttributesDialog", new XText("False")), new XElement("ShowWord", new XText("False")), new XElement("ShowLegalis", new XText("False")));
	}

	private XElement GetAdministrativeXml()
	{
		// Fixed defaults only; the nested DefaultDirectory, SimpleSigning and DbLog sections are
		// likewise constant.
		return new XElement("Administrative", new XAttribute("JavaParameters", ""), new XAttribute("SmartItemAppending", "false"), new XAttribute("HideSkins", "false"), new XAttribute("HideMK", "false"), new XAttribute("HidePrintButton", "false"), new XAttribute("HideSignAsNORDARIAButton", "false"), new XAttribute("HideXmlButton", "false"), new XAttribute("ShowPasteAsPanel", "false"), new XAttribute("HideLegalBasisPanel", "false"), new XAttribute("ViewerType", "1"), new XAttribute("UseUnqualifiedCertificates", "false"), new XAttribute("DebugMode", "false"), new XAttribute("SignInSeparatedProcess", "false"), new XAttribute("GenerateXSDFile", "false"), new XAttribute("DisableSpellChecker", "false"), new XAttribute("AllowGlassWindow", "false"), new XAttribute("RunLocalCopy", "false"), new XAttribute("DoNotUpdateInstitutionOnStartup", "false"), new XElement("DefaultDirectory", new XAttribute("CreateSubFolders", "false")), new XElement("TSASerialNumber"), new XElement("TSAUrl"), new XElement("AdminPassword"), new XElement("SimpleSigning", new XAttribute("UseSimpleSigning", "false"), new XAttribute("SimpleSigningAttachments", "false"), new XAttribute("SimpleSigningAutoStatus", "false"), new XAttribute("SimpleSigningCertificate", ""), new XAttribute("SimpleSigningCommitmentType", "0"), new XAttribute("SimpleSigningHashType", "2"), new XAttribute("SimpleSigningPreviewWindow", "true"), new XAttribute("SimpleSigningTransformType", "5"), new XAttribute("SimpleSigningType", "0"), new XAttribute("SimpleSigningXadesType", "0"), new XAttribute("SimpleSigningCloseAfterSign", "false"), new XAttribute("SimpleSigningSignNextDocument", "false"), new XAttribute("UseDocumentDateAsSigningDate", "true"), new XAttribute("AppendPadesToPDF", "false")), new XElement("DbLog", new XAttribute("DbLogDataSource", ""), new XAttribute("DbLogDbName", ""), new XAttribute("DbLogEnabled", "false"), new XAttribute("DbLogEngine", "0"), new XAttribute("DbLogLogin", ""), new XAttribute("DbLogPassword", ""), new XAttribute("DbLogTableFieldComputerName", ""), new XAttribute("DbLogTableFieldDateTime", ""), new XAttribute("DbLogTableFieldDescription", ""), new XAttribute("DbLogTableFieldOperation", ""), new XAttribute("DbLogTableFieldSessionId", ""), new XAttribute("DbLogTableFieldUserName", ""), new XAttribute("DbLogTableName", ""), new XAttribute("DbLogType", "0")));
	}

	private void btnProxy_Click(object sender, EventArgs e)
	{
		// Hands this dialog instance to SetProxySettings. This handler needs the static Controller
		// that RegisterApp sets before the dialog is shown.
		Controller.Invoker.InvokeMethod("VELVENEX.UI.exe", "RegistrationForm", isStaticClass: true, "SetProxySettings", this);
	}
}
