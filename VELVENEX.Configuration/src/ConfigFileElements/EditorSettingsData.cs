/*
 * Reads, writes and removes the editor's user preferences as the child element named
 * "EditorSettings" under the root of an XML config file. Load fills the properties from that
 * element, using a per-field fallback, and resets most fields to fixed defaults when the file, the
 * root or the element is missing or reading throws. Save updates the element if it exists, or
 * appends a new one, then hands the whole tree back to the base class to store. GetUserName and
 * GetInitials fill missing identity fields from the Office registry entries and then from the
 * Windows account. GetSettings copies a subset of the values into a package Settings object.
 */
using Solmeren.Zipx.Package.Properties.SettingsElements;
using CommonShared.Enumerations;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;


namespace VELVENEX.Configuration.ConfigFileElements
{
	/// <summary>
	/// One instance is filled in place. Load and the identity getters assign directly to its
	/// properties and return the same object, so callers that hold it see every change. A later
	/// Save writes out whatever the properties hold at that moment.
	/// </summary>
	public sealed class EditorSettingsData : ConfigFileElementBase, IConfigFileElement
	{
		#region Public Properties and Constants

		/// <summary>
		/// The element name that Save, Load and RemoveAll match by local name, ignoring any XML
		/// namespace; Name also returns it.
		/// </summary>
		public const String NAME = "EditorSettings";

		/// <summary>
		/// Stored as a plain integer. Load falls back to 0, and GetSettings casts it to
		/// SettingsLogic without checking its range. For example, a stored 2 becomes
		/// (SettingsLogic)2.
		/// </summary>
		public Int32 Logic { get; set; }
		public Int32 ParagraphAlignmentLogic { get; set; }
		

		public Boolean UseSpellChecker { get; set; }
		public Boolean SpellCheckAsYouType { get; set; }


		public Boolean AllowParagraphs { get; set; }
		public Boolean AllowAttachmentsParagraphs { get; set; }
		public Boolean GenerateSimpleXmlInAttachments { get; set; }

		public Boolean UseLegalBasisFinder { get; set; }
		public Boolean RunLegalisWithDocument { get; set; }

		/// <summary>
		/// Akt główny ma dołączoną swoją listę podpisów
		/// </summary>
		public Boolean AppendSignatureListToPdf { get; set; }

		/// <summary>
		/// Po wygenerowaniu dokumentu PDF zostanie otwarty w wewnętrznym oknie podglądu, 
		/// w przeciwynym wypadku zostanie otwarty w zewnętrznej przeglądarce.
		/// </summary>
		public Boolean OpenPdfInPreviewWindow { get; set; }

		/// <summary>
		/// Daty w dokumentach na pocztku będą puste
		/// </summary>
		public Boolean CreateDocumentsWithEmptyDate { get; set; }

		public Boolean DisableRemovingOrphansAndWidows { get; set; }
		public Boolean DisableStartPage { get; set; }
		/// <summary>
		/// UserName and Initials may be filled outside Load. After they are read, the Office
		/// registry values are used when they are empty, and GetUserName/GetInitials can also fall
		/// back to the Windows account name.
		/// </summary>
		public String UserName { get; set; }
		public String Initials { get; set; }
		public String UserFunction { get; set; }
		public String UserPhone { get; set; }

		/// <summary>
		/// These four connection values and WIZJAConfigLocation are read with explicit presence
		/// checks and default to empty strings. The fallback block at the end of Load does not
		/// reset them, so after a failed read they keep their previous values.
		/// </summary>
		public String BestiaDatabaseServer { get; set; }
		public String BestiaDatabaseUserId { get; set; }
		public String BestiaDatabasePassword { get; set; }
		public String BestiaDatabaseName { get; set; }

		public String WIZJAConfigLocation { get; set; }

		/// <summary>
		/// When its element is missing, Load treats each start-page flag as visible (true), except
		/// StartPageSipVisibility, which defaults to false.
		/// </summary>
		public Boolean StartPageNewLegalActVisibility { get; set; }
		public Boolean StartPageOpenLegalActVisibility { get; set; }
		public Boolean StartPageImportBestiaVisibility { get; set; }
		public Boolean StartPageSOLLALORVisibility { get; set; }
		public Boolean StartPageUPEVisibility { get; set; }
		public Boolean StartPageSipVisibility { get; set; }
        /// <summary>
        /// RequestFirstName, RequestSurname and RequestFunction fall back to empty strings in the
        /// defaults block of Load.
        /// </summary>
        public String RequestFirstName { get; set; }
		public String RequestSurname { get; set; }
		public String RequestFunction { get; set; }

		/// <summary>
		/// Gets or sets the stan LegalActType
		/// </summary>
		public LegalActType LastLegalActType { get; set; }


		public Boolean ShowLegalis { get; set; }

		/// <summary>
		/// Otwórz legalisa w oknie w edytorze - jeżeli false otwierany linkiem URI w domyślnej przeglądarce systemu
		/// </summary>
		public Boolean ShowLegalisInsideEditor { get; set; }

		/// <summary>
		/// Wymuś odczytywanie podstaw prawnyc z aplikacji legalis
		/// </summary>
		public Boolean RebuildLegalBasisWithoutFootnotes { get; set; }


		/// <summary>
		/// Ilość dostępów do przepisu na legalisie, 2 - 5
		/// </summary>
		public Int32 RebuildLegalBasisWithoutFootnotesCount { get; set; }

		public Boolean DisableSpartakus { get; set; }

		public String LegalisKey { get; set; }

		/// <summary>
		/// Dodaj informacje o konsolidacji do podstawy prawnej (Aktualny do dn. ..... r.) etc.
		/// </summary>
		public Boolean AppendConsolidationInfoWhenRebuildLegalBasis { get; set; }

		/// <summary>
		/// Gets the text that will be appended at the beginning of a legal basis change text.
		/// </summary>
		public LegalBasisChangesInfoText AppendLegalBasisChangesInfoText { get; set; }


		/// <summary>
		/// włącz dostęp z poza BCO
		/// </summary>
		public Boolean IpLegalisAccess { get; set; }


		/// <summary>
		/// Otwórz siwatę internetową w domyślnej przeglądarce systemu
		/// </summary>
		public Boolean OpenLegalisInDefaultBrowser { get; set; }


		public Boolean DisabledWord { get; set; }


		/// <summary>
		/// Pokaż treść dokumentu w czasie gdy dokumnet jest zablokowany
		/// </summary>
		public Boolean ShowDocumentContentWhenLocked { get; set; }

		public Boolean DisableCrmNotifications { get; set; }

		#endregion


		#region Constructor

		/// <summary>
		/// Only ShowDocumentContentWhenLocked gets a non-default value here, so a fresh instance
		/// agrees with the Load fallback for that flag before Load runs. All other properties start
		/// at their CLR defaults (false, 0, null).
		/// </summary>
		public EditorSettingsData()
		{
			this.ShowDocumentContentWhenLocked = true;
		}

		#endregion


		#region Implementing IConfigFileElement

		/// <summary>
		/// Returns the constant element name, so the interface member and the XML lookup always
		/// agree.
		/// </summary>
		public String Name { get { return NAME; } }

		/// <summary>
		/// If the file does not exist, nothing is created and the method returns without effect.
		/// Any exception, such as malformed XML or an I/O failure, is caught and dropped, so the
		/// caller gets no signal that the settings were not stored.
		/// </summary>
		public void Save(String configFilePath)
		{
			try
			{
				if (configFilePath.FileExists())
				{
					XElement xRoot = XElement.Load(configFilePath);

					if (xRoot.IsNotNull())
					{
						// Only direct children of the root are searched, and the first one whose
						// local name matches wins. Any later duplicates are left as they are.
						XElement xEditorSettings =
							xRoot.Elements()
								.Where(e => e.Name.LocalName == NAME)
								.FirstOrDefault();

						// Existing element: each value goes through
						// ConfigFile.AddConfigurationElementElement by child name. The child names
						// here must match the ones Load reads, including the mixed-case
						// "WizjaConfigLocation" used for WIZJAConfigLocation.
						if (xEditorSettings.IsNotNull())
						{
							//logic
							
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "Logic", Logic);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "ParagraphAlignmentLogic", ParagraphAlignmentLogic);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "SpellCheckAsYouType", SpellCheckAsYouType);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "UseSpellChecker", UseSpellChecker);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "UseLegalBasisFinder", UseLegalBasisFinder);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "RunLegalisWithDocument", RunLegalisWithDocument);

							ConfigFile.AddConfigurationElementElement(xEditorSettings, "BestiaDatabaseServer", this.BestiaDatabaseServer);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "BestiaDatabaseUserId", this.BestiaDatabaseUserId);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "BestiaDatabasePassword", this.BestiaDatabasePassword);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "BestiaDatabaseName", this.BestiaDatabaseName);

							ConfigFile.AddConfigurationElementElement(xEditorSettings, "WizjaConfigLocation", this.WIZJAConfigLocation);

							ConfigFile.AddConfigurationElementElement(xEditorSettings, "StartPageSOLLALORVisibility", this.StartPageSOLLALORVisibility);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "StartPageImportBestiaVisibility", this.StartPageImportBestiaVisibility);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "StartPageNewLegalActVisibility", this.StartPageNewLegalActVisibility);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "StartPageOpenLegalActVisibility", this.StartPageOpenLegalActVisibility);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "StartPageUPEVisibility", this.StartPageUPEVisibility);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "StartPageSipVisibility", this.StartPageSipVisibility);
							// Enums are written as member names, for example Resolution, because
							// Load parses them back with GetEnumByName rather than as numbers.
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "LastLegalActType", LastLegalActType.ToString());
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "RequestFirstName", this.RequestFirstName);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "RequestSurname", this.RequestSurname);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "RequestFunction", this.RequestFunction);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "AllowParagraphs", this.AllowParagraphs);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "AllowAttachmentsParagraphs", this.AllowAttachmentsParagraphs);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "GenerateSimpleXmlInAttachments", this.GenerateSimpleXmlInAttachments);

							ConfigFile.AddConfigurationElementElement(xEditorSettings, "UserName", this.UserName);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "Initials", this.Initials);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "UserFunction", this.UserFunction);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "UserPhone", this.UserPhone);

							ConfigFile.AddConfigurationElementElement(xEditorSettings, "LegalisKey", this.LegalisKey);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "AppendSignatureListToPdf", this.AppendSignatureListToPdf);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "OpenPdfInPreviewWindow", this.OpenPdfInPreviewWindow);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "CreateDocumentsWithEmptyDate", this.CreateDocumentsWithEmptyDate);

							ConfigFile.AddConfigurationElementElement(xEditorSettings, "DisableRemovingOrphansAndWidows", this.DisableRemovingOrphansAndWidows);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "DisableStartPage", this.DisableStartPage);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "ShowLegalisInsideEditor", ShowLegalisInsideEditor);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "RebuildLegalBasisWithoutFootnotes", RebuildLegalBasisWithoutFootnotes);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "RebuildLegalBasisWithoutFootnotesCount", RebuildLegalBasisWithoutFootnotesCount);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "DisableSpartakus", this.DisableSpartakus);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "AppendConsolidationInfoWhenRebuildLegalBasis", this.AppendConsolidationInfoWhenRebuildLegalBasis);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "AppendLegalBasisChangesInfoText", this.AppendLegalBasisChangesInfoText.ToString());
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "DisabledWord", this.DisabledWord);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "ShowLegalis", this.ShowLegalis);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "IpLegalisAccess", this.IpLegalisAccess);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "OpenLegalisInDefaultBrowser", this.OpenLegalisInDefaultBrowser);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "ShowDocumentContentWhenLocked", this.ShowDocumentContentWhenLocked);
							ConfigFile.AddConfigurationElementElement(xEditorSettings, "DisableCrmNotifications", DisableCrmNotifications);
						}
						else
						{
							// No element yet: a complete new element is appended as the last child
							// of the root. Some string values are passed through ?? String.Empty
							// and wrapped in XText, and the later fields are passed straight to
							// the XElement constructor. A later Load reads both forms by child
							// name.
							xRoot.Add(
								new XElement(NAME,
									new XElement("Logic", new XText(Logic.ToString())),
									new XElement("ParagraphAlignmentLogic", new XText(ParagraphAlignmentLogic.ToString())),
									
									new XElement("SpellCheckAsYouType", new XText(SpellCheckAsYouType.ToString())),
									new XElement("UseSpellChecker", new XText(UseSpellChecker.ToString())),
									new XElement("UseLegalBasisFinder", new XText(UseLegalBasisFinder.ToString())),
									new XElement("RunLegalisWithDocument", new XText(RunLegalisWithDocument.ToString())),
									
									new XElement("BestiaDatabaseServer", new XText(this.BestiaDatabaseServer ?? String.Empty)),
									new XElement("BestiaDatabaseUserId", new XText(this.BestiaDatabaseUserId ?? String.Empty)),
									new XElement("BestiaDatabasePassword", new XText(this.BestiaDatabasePassword ?? String.Empty)),
									new XElement("BestiaDatabaseName", new XText(this.BestiaDatabaseName ?? String.Empty)),

									new XElement("WizjaConfigLocation", new XText(this.WIZJAConfigLocation ?? String.Empty)),

									new XElement("StartPageSOLLALORVisibility", new XText(this.StartPageSOLLALORVisibility.ToString())),
									new XElement("StartPageImportBestiaVisibility", new XText(this.StartPageImportBestiaVisibility.ToString())),
									new XElement("StartPageNewLegalActVisibility", new XText(this.StartPageNewLegalActVisibility.ToString())),
									new XElement("StartPageOpenLegalActVisibility", new XText(this.StartPageOpenLegalActVisibility.ToString())),
									new XElement("StartPageUPEVisibility", new XText(this.StartPageUPEVisibility.ToString())),
									new XElement("StartPageSipVisibility", new XText(this.StartPageSipVisibility.ToString())),
									new XElement("LastLegalActType", new XText(LastLegalActType.ToString())),
									new XElement("RequestFirstName", this.RequestFirstName),
									new XElement("RequestSurname", this.RequestSurname),
									new XElement("RequestFunction", this.RequestFunction),
									new XElement("AllowParagraphs", AllowParagraphs),
									new XElement("AllowAttachmentsParagraphs", AllowAttachmentsParagraphs),
									new XElement("GenerateSimpleXmlInAttachments", GenerateSimpleXmlInAttachments),
									new XElement("UserName", UserName),
									new XElement("Initials", Initials),
									new XElement("UserFunction", UserFunction),
									new XElement("UserPhone", UserPhone),
									new XElement("LegalisKey", this.LegalisKey),
									new XElement("AppendSignatureListToPdf", this.AppendSignatureListToPdf),
									new XElement("OpenPdfInPreviewWindow", this.OpenPdfInPreviewWindow),
									new XElement("CreateDocumentsWithEmptyDate", this.CreateDocumentsWithEmptyDate),

									new XElement("DisableRemovingOrphansAndWidows", this.DisableRemovingOrphansAndWidows),
									new XElement("DisableStartPage", this.DisableStartPage),
									new XElement("ShowLegalisInsideEditor", ShowLegalisInsideEditor),
									new XElement( "RebuildLegalBasisWithoutFootnotes", RebuildLegalBasisWithoutFootnotes),
									new XElement("RebuildLegalBasisWithoutFootnotesCount", RebuildLegalBasisWithoutFootnotesCount),
									new XElement("DisableSpartakus", this.DisableSpartakus),
									new XElement("AppendConsolidationInfoWhenRebuildLegalBasis", this.AppendConsolidationInfoWhenRebuildLegalBasis),
									new XElement("AppendLegalBasisChangesInfoText", this.AppendLegalBasisChangesInfoText.ToString()),
									new XElement("DisabledWord", this.DisabledWord),
									new XElement("ShowLegalis", this.ShowLegalis),
									new XElement("IpLegalisAccess", this.IpLegalisAccess),
									new XElement("OpenLegalisInDefaultBrowser", this.OpenLegalisInDefaultBrowser),
									new XElement("ShowDocumentContentWhenLocked", this.ShowDocumentContentWhenLocked),
									new XElement("DisableCrmNotifications",DisableCrmNotifications)
								)
							);
						}

						// Both branches reach this single call with the modified tree and the
						// original path, so nothing is handed on for storage until the whole
						// element has been built or updated.
						SaveConfigFile(xRoot, configFilePath);
					}
				}
			}
			catch
			{
				// do nothing
			}
		}

		/// <summary>
		/// Returns this in every case. If the element is found and every field parses, the
		/// properties come from the file. Otherwise control falls through to the defaults block
		/// below, including when an exception is swallowed midway. In that case fields already read
		/// are overwritten by the defaults.
		/// </summary>
		public IConfigFileElement Load(String configFilePath)
		{
			try
			{
				if (configFilePath.FileExists())
				{
					XElement xRoot = XElement.Load(configFilePath);

					if (xRoot.IsNotNull())
					{
						// Uses the same lookup as Save: first direct child of the root with local
						// name "EditorSettings".
						XElement xEditorSettings =
							xRoot.Elements()
								.Where(e => e.Name.LocalName == NAME)
								.FirstOrDefault();

						if (xEditorSettings.IsNotNull())
						{
							// Each Value(text) call passes the same fallback that the defaults
							// block below assigns. For example, UseSpellChecker passes "true",
							// matching the default of true, so a missing element and a missing
							// file give the same result.
							Logic = xEditorSettings.Element("Logic").Value("0").ToInt();
							ParagraphAlignmentLogic = xEditorSettings.Element("ParagraphAlignmentLogic").Value("0").ToInt();
							
							SpellCheckAsYouType = xEditorSettings.Element("SpellCheckAsYouType").Value("false").ToBool();
							UseSpellChecker = xEditorSettings.Element("UseSpellChecker").Value("true").ToBool();
							UseLegalBasisFinder = xEditorSettings.Element("UseLegalBasisFinder").Value("true").ToBool();
							RunLegalisWithDocument = xEditorSettings.Element("RunLegalisWithDocument").Value("false").ToBool();

							// These string fields use an explicit null check instead of the Value
							// helper. A missing child yields String.Empty, and a present child
							// yields its text as written.
							if(xEditorSettings.Element("BestiaDatabaseServer") != null)
								BestiaDatabaseServer = xEditorSettings.Element("BestiaDatabaseServer").Value;
							else
								BestiaDatabaseServer = String.Empty;

							if(xEditorSettings.Element("BestiaDatabaseUserId") != null)
								BestiaDatabaseUserId = xEditorSettings.Element("BestiaDatabaseUserId").Value;
							else
								BestiaDatabaseUserId = String.Empty;

							if(xEditorSettings.Element("BestiaDatabasePassword") != null)
								BestiaDatabasePassword = xEditorSettings.Element("BestiaDatabasePassword").Value;
							else
								BestiaDatabasePassword = String.Empty;

							if(xEditorSettings.Element("BestiaDatabaseName") != null)
								BestiaDatabaseName = xEditorSettings.Element("BestiaDatabaseName").Value;
							else
								BestiaDatabaseName = String.Empty;

							if(xEditorSettings.Element("WizjaConfigLocation") != null)
								WIZJAConfigLocation = xEditorSettings.Element("WizjaConfigLocation").Value;
							else
								WIZJAConfigLocation = String.Empty;

							// Start-page flags use explicit presence checks. Absent elements
							// become true here, except StartPageSipVisibility below, which becomes
							// false.
							if(xEditorSettings.Element("StartPageSOLLALORVisibility") != null)
								StartPageSOLLALORVisibility = xEditorSettings.Element("StartPageSOLLALORVisibility").Value.ToBool();
							else
								StartPageSOLLALORVisibility = true;

							if(xEditorSettings.Element("StartPageImportBestiaVisibility") != null)
								StartPageImportBestiaVisibility = xEditorSettings.Element("StartPageImportBestiaVisibility").Value.ToBool();
							else
								StartPageImportBestiaVisibility = true;

							if (xEditorSettings.Element("StartPageNewLegalActVisibility") != null)
								StartPageNewLegalActVisibility = xEditorSettings.Element("StartPageNewLegalActVisibility").Value.ToBool();
							else
								StartPageNewLegalActVisibility = true;

							if(xEditorSettings.Element("StartPageOpenLegalActVisibility") != null)
								StartPageOpenLegalActVisibility = xEditorSettings.Element("StartPageOpenLegalActVisibility").Value.ToBool();
							else
								StartPageOpenLegalActVisibility = true;

							if(xEditorSettings.Element("StartPageUPEVisibility") != null)
								StartPageUPEVisibility = xEditorSettings.Element("StartPageUPEVisibility").Value.ToBool();
							else
								StartPageUPEVisibility = true;

							if(xEditorSettings.Element("StartPageSipVisibility") != null)
								StartPageSipVisibility = xEditorSettings.Element("StartPageSipVisibility").Value.ToBool();
							else
								StartPageSipVisibility = false;

							// Calls Value() with no argument, so no explicit fallback text is
							// given. The defaults block sets these fields to String.Empty.
							RequestFirstName = xEditorSettings.Element("RequestFirstName").Value();
							RequestSurname = xEditorSettings.Element("RequestSurname").Value();
							RequestFunction = xEditorSettings.Element("RequestFunction").Value();
							AllowParagraphs = xEditorSettings.Element("AllowParagraphs").Value("false").ToBool();							
							AllowAttachmentsParagraphs = xEditorSettings.Element("AllowAttachmentsParagraphs").Value("true").ToBool();
							GenerateSimpleXmlInAttachments = xEditorSettings.Element("GenerateSimpleXmlInAttachments").Value("false").ToBool();
							Initials = xEditorSettings.Element("Initials").Value();
							UserName = xEditorSettings.Element("UserName").Value();
							UserFunction = xEditorSettings.Element("UserFunction").Value();
							UserPhone = xEditorSettings.Element("UserPhone").Value();
							LegalisKey = xEditorSettings.Element("LegalisKey").Value();
							AppendSignatureListToPdf = xEditorSettings.Element("AppendSignatureListToPdf").Value("false").ToBool();
							OpenPdfInPreviewWindow = xEditorSettings.Element("OpenPdfInPreviewWindow").Value("false").ToBool();
							CreateDocumentsWithEmptyDate = xEditorSettings.Element("CreateDocumentsWithEmptyDate").Value("false").ToBool();

							
							DisableRemovingOrphansAndWidows = xEditorSettings.Element("DisableRemovingOrphansAndWidows").Value("false").ToBool();
							DisableStartPage = xEditorSettings.Element("DisableStartPage").Value("false").ToBool();
							ShowLegalisInsideEditor = xEditorSettings.Element("ShowLegalisInsideEditor").Value("false").ToBool();
							RebuildLegalBasisWithoutFootnotes = xEditorSettings.Element("RebuildLegalBasisWithoutFootnotes").Value("true").ToBool();
							
							// The fallback "4" matches RebuildLegalBasisWithoutFootnotesCount = 4
							// in the defaults block. The parsed number is taken as is.
							RebuildLegalBasisWithoutFootnotesCount = xEditorSettings
								.Element("RebuildLegalBasisWithoutFootnotesCount").Value("4")
								.ToInt();

							DisableSpartakus = xEditorSettings.Element("DisableSpartakus").Value("false").ToBool();
							AppendConsolidationInfoWhenRebuildLegalBasis = 
								xEditorSettings.Element("AppendConsolidationInfoWhenRebuildLegalBasis").Value("true").ToBool();
							// The enum is looked up by the name written by Save. A missing element
							// uses Default.ToString() as the name, so it resolves to
							// LegalBasisChangesInfoText.Default.
							AppendLegalBasisChangesInfoText = (LegalBasisChangesInfoText)typeof(LegalBasisChangesInfoText)
								.GetEnumByName(
									xEditorSettings.Element("AppendLegalBasisChangesInfoText").Value(LegalBasisChangesInfoText.Default.ToString()));


							// This must run after Initials and UserName are read, because it only
							// fills the fields that are still empty after loading. For example, an
							// empty stored UserName is replaced by the Office registry value if
							// one exists.
							GetOfficeUserData();

							// Parsed by name with a Resolution fallback, mirroring the
							// LastLegalActType.ToString() written by Save.
							LastLegalActType =
								(LegalActType)typeof(LegalActType).GetEnumByName(
									xEditorSettings.Element("LastLegalActType").Value(LegalActType.Resolution.ToString()));

							DisabledWord = xEditorSettings.Element("DisabledWord").Value("false").ToBool();
							ShowLegalis = xEditorSettings.Element("ShowLegalis").Value("true").ToBool();
							IpLegalisAccess = xEditorSettings.Element("IpLegalisAccess").Value("false").ToBool();
							OpenLegalisInDefaultBrowser = xEditorSettings.Element("OpenLegalisInDefaultBrowser").Value("false").ToBool();
							ShowDocumentContentWhenLocked = xEditorSettings.Element("ShowDocumentContentWhenLocked").Value("true").ToBool();
							// Calls Value() with no fallback argument, unlike its neighbours. The
							// defaults block sets this flag to false.
							DisableCrmNotifications = xEditorSettings.Element("DisableCrmNotifications").Value().ToBool();

							// Success path: the same instance, now filled from the file, is
							// returned.
							return this;
						}
					}
				}
			}
			catch
			{
				// do nothing
			}

			// Reached when the file is missing, the root has no EditorSettings element, or any
			// exception was caught above. BestiaDatabase* and WIZJAConfigLocation are not assigned
			// here, and GetOfficeUserData is not called, so UserName and Initials stay empty until
			// GetUserName or GetInitials is used.
			Logic = 0;
			ParagraphAlignmentLogic = 0;
			
			SpellCheckAsYouType = false;
			UseSpellChecker = true;
			UseLegalBasisFinder = true;
			RunLegalisWithDocument = false;

			StartPageSOLLALORVisibility = true;
			StartPageImportBestiaVisibility = true;
			StartPageNewLegalActVisibility = true;
			StartPageOpenLegalActVisibility = true;
			StartPageUPEVisibility = true;
			StartPageSipVisibility = false;
			LastLegalActType = LegalActType.Resolution;
			RequestFirstName = String.Empty;
			RequestSurname = String.Empty;
			RequestFunction = String.Empty;
			AllowParagraphs = false;
			AllowAttachmentsParagraphs = true;
			GenerateSimpleXmlInAttachments = false;
			UserName = String.Empty;
			Initials = String.Empty;
			UserFunction = String.Empty;
			UserPhone = String.Empty;
			LegalisKey = String.Empty;
			AppendSignatureListToPdf = false;
			OpenPdfInPreviewWindow = false;
			CreateDocumentsWithEmptyDate = false;

			DisableRemovingOrphansAndWidows = false;
			DisableStartPage = false;
			ShowLegalisInsideEditor = false;
			RebuildLegalBasisWithoutFootnotes = true;
			RebuildLegalBasisWithoutFootnotesCount = 4;

			DisableSpartakus = false;
			AppendConsolidationInfoWhenRebuildLegalBasis = true;
			AppendLegalBasisChangesInfoText = LegalBasisChangesInfoText.Default;
			DisabledWord = false;
			ShowLegalis = true;
			IpLegalisAccess = false;

			OpenLegalisInDefaultBrowser = false;
			ShowDocumentContentWhenLocked = true;
			DisableCrmNotifications = false;

			return this;
		}

		/// <summary>
		/// The settings exist as a single element per file, so loading a collection is not
		/// supported. Callers must use Load.
		/// </summary>
		public IConfigFileElement[] LoadAll(string configFilePath)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Unlike Save and Load, this method has no try/catch. Load and save failures reach the
		/// caller. The search uses DescendantsAndSelf, so it finds a matching element anywhere in
		/// the tree, not only among the root's children.
		/// </summary>
		public void RemoveAll(String configFilePath)
		{
			if (File.Exists(configFilePath))
			{
				XElement xRoot = XElement.Load(configFilePath);

				// ReSharper disable PossibleMultipleEnumeration
				var xReferences = xRoot.DescendantsAndSelf()
					.Where(xe => xe.Name.LocalName == NAME);

				// Only the first match is removed and saved. If several EditorSettings elements
				// exist, each call removes one more.
				if (xReferences.Count() > 0)
				{
					XElement xReference = xReferences.FirstOrDefault();

					if (xReference != null)
					{
						xReference.Remove();

						SaveConfigFile(xRoot, configFilePath);
					}
				}
				// ReSharper restore PossibleMultipleEnumeration
			}
		}

		/// <summary>
		/// Holds no unmanaged resources or open files, because every method loads and releases the
		/// XML on its own, so there is nothing to release.
		/// </summary>
		public void Dispose() { }

        #endregion


		/// <summary>
		/// Builds a package Settings object from the editor-level switches and the given id.
		/// IsFormatted is always false, and Logic is cast from its stored integer. Fields not
		/// listed, such as the user identity and Legalis options, are not copied.
		/// </summary>
		public Solmeren.Zipx.Package.Properties.SettingsElements.Settings GetSettings(String id)
		{
			Solmeren.Zipx.Package.Properties.SettingsElements.Settings settings =
				new Solmeren.Zipx.Package.Properties.SettingsElements.Settings
				{
					AllowAttachmentsParagraphs = this.AllowAttachmentsParagraphs,
					AllowParagraphs = this.AllowParagraphs,
					GenerateSimpleXmlInAttachments = this.GenerateSimpleXmlInAttachments,
					IsFormatted = false,
					Logic = (SettingsLogic)this.Logic,
					SpellCheckAsYouType = this.SpellCheckAsYouType,
					UseSpellChecker = this.UseSpellChecker,
					UseLegalBasisFinder = this.UseLegalBasisFinder,
				};

			settings.Id = id;
			settings.AppendSignatureListToPdf = this.AppendSignatureListToPdf;

			return settings;
		}


		/// <summary>
		/// Fills Initials and UserName from the current user's Office user-info registry key, each
		/// only when empty. Registry.GetValue returns null when the key itself is missing and the
		/// supplied String.Empty when only the named value is missing, so IsNotNull skips only the
		/// missing-key case. Any registry exception is swallowed, leaving the fields unchanged.
		/// </summary>
		private void GetOfficeUserData()
		{
			try
			{
				if (Initials.IsNullOrEmpty())
				{
					var value = Registry.GetValue(
						@"HKEY_CURRENT_USER\Software\Microsoft\Office\Common\UserInfo",
						"UserInitials", String.Empty);

					if (value.IsNotNull())
						Initials = value.ToString();
				}

				if (UserName.IsNullOrEmpty())
				{
					var value = Registry.GetValue(
						@"HKEY_CURRENT_USER\Software\Microsoft\Office\Common\UserInfo",
						"UserName", String.Empty);

					if (value.IsNotNull())
						UserName = value.ToString();
				}
			}
// ReSharper disable EmptyGeneralCatchClause
			catch { }
// ReSharper restore EmptyGeneralCatchClause
		}

		/// <summary>
		/// Resolution order: the stored value, then Office registry data, then
		/// Environment.UserName. The result is written back to UserName, so the next Save persists
		/// it. GetOfficeUserData tests IsNullOrEmpty, not whitespace, so a stored "  " is not
		/// replaced from the registry but is replaced by the Windows account name. The call may
		/// also fill Initials as a side effect.
		/// </summary>
		public String GetUserName()
		{
			if (this.UserName.IsNullOrWhiteSpace())
				GetOfficeUserData();

			if (this.UserName.IsNullOrWhiteSpace())
			{
				this.UserName = Environment.UserName;
			}

			return this.UserName;
		}

		/// <summary>
		/// Follows the same chain as GetUserName, but the last fallback is GetFirstLetterUpperCase
		/// applied to the Windows account name. The result is stored in Initials, and the registry
		/// lookup may also fill UserName.
		/// </summary>
		public String GetInitials()
		{
			if (this.Initials.IsNullOrWhiteSpace())
				GetOfficeUserData();

			if (Initials.IsNullOrWhiteSpace())
			{
				this.Initials = Environment.UserName.GetFirstLetterUpperCase();
			}

			return this.Initials;
		}

    }
}
