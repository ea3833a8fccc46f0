namespace VELVENEX.Configuration.ConfigFileElements
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.IO;
    using System.Xml.Linq;
using Solmeren.Security;
using Solmeren.Common.Cryptography;
using CommonShared.Enumerations;

    /// <summary>
    /// Klasa danych administracyjnych:
    /// </summary>
    public sealed class AdministrativeData : ConfigFileElementBase, IConfigFileElement, IDisposable, ISigningDataSettings
    {
        /// <summary>
        /// Domyślny katalog dla źródłowych szablonów dokumentów (folder "Szablony" w lokalizacji zainstalowanej aplikacji).
        /// </summary>
        public const string DEFAULT_DIR_TEMPLATE = "Szablony";
        /// <summary>
        /// Domyślny katalog dla dokumentów wynikowych (folder "Dokumenty" w lokalizacji zainstalowanej aplikacji).
        /// </summary>
        public const string DEFAULT_DIR_DOCUMENT = "Dokumenty";
        /// <summary>
        /// Domyślny katalog dla wyeksportowanych do pliku dokumentów (folder "Eksport" w lokalizacji zainstalowanej aplikacji).
        /// </summary>
        public const string DEFAULT_DIR_EXPORT = "Eksport";
        /// <summary>
        /// Domyślny katalog dla wniosków (folder "Wnioski" w lokalizacji zainstalowanej aplikacji).
        /// </summary>
        public const string DEFAULT_DIR_PROPOSAL = "Wnioski";
        /// <summary>
        /// Domyślne wartości parametrów wirtualnej maszyny Java potrzebnej do podpisania środkami Bankowości Elektronicznej.
        /// <para>-Djava.security.debug=all</para>
        /// </summary>
        public const string DEFAULT_JAVA_PARAMETERS = "-Djava.security.debug=all";
        /// <summary>
        /// Nazwa wyliczenia danych administracyjnych: Administrative.
        /// </summary>
        public const string NAME = "Administrative";

        /// <summary>
        /// Pobiera lub ustawia wartości parametrów wirtualnej maszyny Java (domyślnie: -Djava.security.debug=all):
        /// </summary>
        public string JavaParameters { get; set; }
        /// <summary>
        /// Pobiera lub ustawia domyślany katalog dla dokumentów (domyślnie: folder "Dokumenty" w lokalizacji zainstalowanej aplikacji):
        /// </summary>
        public string DefaultDirectory { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość określającą czy podkataloguj domyślny katalog dla dokumentów na daty w formacie yyyyMM (np.201109):
        /// </summary>
        public bool CreateSubFolders { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość określająca czy stosować inteligentne wstawianie tekstu w TJN.
        /// </summary>
        public bool SmartItemAppending { get; set; }
        /// <summary>
        /// Wygenerowany numer seryjny certyfikatu TSA (informacja zwrotna po zarejestrowaniu klucza).
        /// </summary>
        public string TSASerialNumber { get; set; }
        /// <summary>
        /// Adres internetowy serwisu TSA przypisany do aktualnej instalacji.
        /// </summary>
        public string TSAUrl { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość określającą czy elementy graficzne będą się uaktywniać po najechaniu myszą czy będą zmieniały swoje kolory.
        /// </summary>
        public bool HideSkins { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość określającą czy ukryć możliwość tworzenia wzorca dokumentu.
        /// </summary>
        public bool HideMK { get; set; }
        /// <summary>
        /// Rodzaj przeglądarki użytej do wyświetlenia utworzonego dokumentu.
        /// </summary>
        public ViewerType ViewerType { get; set; }
        /// <summary>
        /// Dozwolenie lub zabronienie użycia certyfikatów Niekwalifikowanych dla OpenCPS.
        /// </summary>
        public bool UseUnqualifiedCertificates { get; set; }
        /// <summary>
        /// Zalecane do wyłączenia użytkowania VELVENEX
        /// </summary>
        public bool DebugMode { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość określającą czy ukryć możliwość złożenia podpisu za pomoca EPUAP.
        /// </summary>
        public bool HideSignAsNORDARIAButton { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość określającą czy ukryć możliwość generowania g=wero XML.
        /// </summary>
        public bool HideXmlButton { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość określającą czy ukryć możliwość wydrukowania dokumentu.
        /// </summary>
        public bool HidePrintButton { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość określającą czy ukryć panel z podstawą prawą w dokumentach MPiT.
        /// </summary>
        public bool HideLegalBasisPanel { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość określającą czy pokazać panel z wklejaniem jako w dokumentach MPiT.
        /// </summary>
        public bool ShowPasteAsPanel { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość określającą składanie podpisu w osobnym procesie dla x64.
        /// </summary>
        public bool SignInSeparatedProcess { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość określającą składanie podpisu w osobnym procesie dla x86.
        /// </summary>
        public bool SignInSeparatedProcessx86 { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość określająca czy wygenerować plik XSD na podstawie TJN.
        /// </summary>
        public bool GenerateXSDFile { get; set; }
        /// <summary>
        /// Pobiera lub ustawia wartość określająca czy wylączyć korektę ortograficzną.
        /// </summary>
        public bool DisableSpellChecker { get; set; }
        /// <summary>
        /// Hasło administratora określone w skrypcie startowym
        /// </summary>
        public string AdminPassword { get; set; }
        /// <summary>
        /// Umożliwa wykorzystanie Aero Glass w Velvenex.Desktop
        /// </summary>
        public bool AllowGlassWindow { get; set; }
        /// <summary>
        /// Zawsze działać z lokalnej kopii
        /// </summary>
        public bool RunLocalCopy
        {
            // Hard-wired to true, so Save always writes RunLocalCopy="true" and Load never reads
            // the attribute back.
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Określa, że nie należy aktualizować uprawnień do instytucji przy starcie
        /// </summary>
        public bool DoNotUpdateInstitutionOnStartup { get; set; }
        /// <summary>
        /// Zabronienie sprawdzania aktualizacji do wersji składanej VELVENEX i VELVENEX.Desktop
        /// </summary>
        public bool DisableAutoUpdate { get; set; }
        /// <summary>
        /// Użycie uproszczonego składania podpisu XADES
        /// </summary>
        public bool UseSimpleSigning { get; set; }
        /// <summary>
        /// Automatyczne ustawianie statusu dokumentu
        /// </summary>
        public bool SimpleSigningAutoStatus { get; set; }
        /// <summary>
        /// Pokazywanie okna podglądu dokumentu
        /// </summary>
        public bool SimpleSigningPreviewWindow { get; set; }
        /// <summary>
        /// Certyfikat którego należy użyc do składania podpisu
        /// </summary>
        public string SimpleSigningCertificate { get; set; }
        /// <summary>
        /// Wersja XADES
        /// </summary>
        public int SimpleSigningXadesType { get; set; } 
        /// <summary>
        /// Zobowiązania
        /// </summary>
        public int SimpleSigningCommitmentType { get; set; }
        /// <summary>
        /// Algorytm skrótu
        /// </summary>
        public int SimpleSigningHashType { get; set; }
        /// <summary>
        /// Format podpisywanego dokumentu
        /// </summary>
        public int SimpleSigningTransformType { get; set; }
        /// <summary>
        /// Czy dołączać załączniki z podpisywanego dokumentu
        /// </summary>
        public bool SimpleSigningAttachments { get; set; }
        /// <summary>
        /// Czy zamykać dokument po jego poprawnym podpisaniu
        /// </summary>
        public bool SimpleSigningCloseAfterSign { get; set; }
        /// <summary>
        /// Czy rozpocząć składanie podpisu następnego dokumentu ?
        /// </summary>
        public bool SimpleSigningSignNextDocument { get; set; }
        /// <summary>
        /// Used for DateTimeStamping
        /// </summary>
        public bool UseDocumentDateAsSigningDate { get; set; }
        /// <summary>
        /// Dołączanie podpisu PAdES do pliku PDF
        /// </summary>
        public bool AppendPadesToPDF { get; set; }
        /// <summary>
        /// Podpis PAdES bez widocznego pola w pliku PDF
        /// </summary>
        public bool DoNotShowPadesInPdf { get; set; }
        //DateTime
        public bool SimpleSigningUseCurrentDate { get; set; }

        //Group SimpleSigning

        /// <summary>
        /// Lista typów dokumentów dla których nie wymagany musi być podana wartość w polu Numer Dokumentu
        /// </summary>        
        public List<LegalActType> SimpleSigningTypesThatNotRequiredNumber
        {
            // Load and SetSimpleSingingDefaultValues always assign a new empty list, so after
            // either one this is never null. Save calls Count on it, so a fresh instance needs
            // Load before Save.
            get;
            set;
        }

        /// <summary>
        /// Włączenie logowania do BD
        /// </summary>
        public bool DbLogEnabled { get; set; }
        //DbLog
        /// <summary>
        /// Parametr
        /// </summary>
        public string DbLogDataSource { get; set; }
        //DbLog
        /// <summary>
        /// Login
        /// </summary>
        public string DbLogLogin { get; set; }
        //DbLog
        /// <summary>
        /// Hasło
        /// </summary>
        public string DbLogPassword { get; set; }
        //DbLog
        /// <summary>
        /// Nazwa bazy danych
        /// </summary>
        public string DbLogDbName { get; set; }
        //DbLog
        /// <summary>
        /// Typ bazy danych
        /// </summary>
        public int DbLogEngine { get; set; }
        //DbLog
        /// <summary>
        /// Nazwa tabeli w której będą składane logi
        /// </summary>
        public string DbLogTableName { get; set; }
        //DbLog
        /// <summary>
        /// Kolumna tablicy logów - Data
        /// </summary>
        public string DbLogTableFieldDateTime { get; set; }
        //DbLog
        /// <summary>
        /// Kolumna tablicy logów - Nazwa Użytkownika
        /// </summary>
        public string DbLogTableFieldUserName { get; set; }
        //DbLog
        /// <summary>
        /// Kolumna tablicy logów - nazwa komputera
        /// </summary>
        public string DbLogTableFieldComputerName { get; set; }
        //DbLog
        /// <summary>
        /// Kolumna tablicy logów - operacja
        /// </summary>
        public string DbLogTableFieldOperation { get; set; }
        //DbLog
        /// <summary>
        /// Kolumna tablicy logów - ID sesji
        /// </summary>
        public string DbLogTableFieldSessionId { get; set; }
        //DbLog
        /// <summary>
        /// Kolumna tablicy logów - informacje dodatkowe
        /// </summary>
        public string DbLogTableFieldDescription { get; set; }
        //DbLog
        /// <summary>
        /// Typ logów aktywnych
        /// </summary>
        public int DbLogType { get; set; }
        
        //Logic
        /// <summary>
        /// Pobiera nazwę tej klasy: Administrative.
        /// </summary>
        public string Name
        {
            get
            {
                return NAME;
            }
        }

        /// <summary>
        /// Zapisuje wartości właściwości klasy AdministrativeData w zewnętrznym pliku konfiguracji:
        /// </summary>
        /// <param name="configFilePath">Ścieżka do zewnętrznego pliku konfiguracji (jeżeli wartość jest "NULL" lub pusta, to zostanie wykorzystana domyslna ścieżka dostępu)</param>
        public void Save(string configFilePath)
        {
            try
            {
                // Save never creates a file. If the path does not exist, nothing is written and no
                // error is raised.
                if (File.Exists(configFilePath) == true)
                {
                    XElement root = XElement.Load(configFilePath);
                    if (root != null)
                    {
                        // Finds the first element named Administrative anywhere in the tree, the
                        // root included. It matches on the local name only, so any XML namespace
                        // is ignored. The same lookup is used in Load and RemoveAll, so all three
                        // act on the same element.
                        IEnumerable<XElement> elements = from xe in root.DescendantsAndSelf()
                                                         where xe.Name.LocalName == NAME
                                                         select xe;
                        if (elements.Count() > 0)
                        {//element jest wędrujący                        
                            // Update path: each setting is written onto the existing element
                            // through the ConfigFile helpers, and the element is not rebuilt.
                            XElement xen = elements.First();
                            ConfigFile.AddConfigurationElementAttribute(xen, "JavaParameters", JavaParameters);
                            ConfigFile.AddConfigurationElementElement(xen, "DefaultDirectory", DefaultDirectory);
                            // Must follow the DefaultDirectory write on the previous line, because
                            // xen.Element("DefaultDirectory") is the element that line adds or
                            // updates.
                            ConfigFile.AddConfigurationElementAttribute(xen.Element("DefaultDirectory"), "CreateSubFolders", CreateSubFolders);
                            ConfigFile.AddConfigurationElementAttribute(xen, "SmartItemAppending", SmartItemAppending);
                            ConfigFile.AddConfigurationElementElement(xen, "TSASerialNumber", TSASerialNumber);
                            ConfigFile.AddConfigurationElementElement(xen, "TSAUrl", TSAUrl);
                            ConfigFile.AddConfigurationElementAttribute(xen, "HideSkins", HideSkins);
                            ConfigFile.AddConfigurationElementAttribute(xen, "HideMK", HideMK);
                            ConfigFile.AddConfigurationElementAttribute(xen, "HidePrintButton", HidePrintButton);
                            ConfigFile.AddConfigurationElementAttribute(xen, "HideSignAsNORDARIAButton", HideSignAsNORDARIAButton);
                            ConfigFile.AddConfigurationElementAttribute(xen, "HideXmlButton", HideXmlButton);
                            ConfigFile.AddConfigurationElementAttribute(xen, "ShowPasteAsPanel", ShowPasteAsPanel);
                            ConfigFile.AddConfigurationElementAttribute(xen, "HideLegalBasisPanel", HideLegalBasisPanel);                            
                            ConfigFile.AddConfigurationElementAttribute(xen, "ViewerType", ViewerType.ToInt());
                            ConfigFile.AddConfigurationElementAttribute(xen, "UseUnqualifiedCertificates", UseUnqualifiedCertificates);
                            ConfigFile.AddConfigurationElementAttribute(xen, "DebugMode", DebugMode);
                            ConfigFile.AddConfigurationElementAttribute(xen, "SignInSeparatedProcess", SignInSeparatedProcess);
                            ConfigFile.AddConfigurationElementAttribute(xen, "SignInSeparatedProcessx86", SignInSeparatedProcessx86);
                            ConfigFile.AddConfigurationElementAttribute(xen, "GenerateXSDFile", GenerateXSDFile);
                            ConfigFile.AddConfigurationElementAttribute(xen, "DisableSpellChecker", DisableSpellChecker);
                            // The password is stored encrypted. Load passes it through
                            // CryptographyProvider.Decrypt, so both sides must use the same
                            // provider.
                            ConfigFile.AddConfigurationElementElement(xen, "AdminPassword", CryptographyProvider.Encrypt(AdminPassword));
                            ConfigFile.AddConfigurationElementAttribute(xen, "AllowGlassWindow", AllowGlassWindow);
                            ConfigFile.AddConfigurationElementAttribute(xen, "RunLocalCopy", RunLocalCopy);
                            ConfigFile.AddConfigurationElementAttribute(xen, "DoNotUpdateInstitutionOnStartup", DoNotUpdateInstitutionOnStartup);
                            ConfigFile.AddConfigurationElementAttribute(xen, "DisableAutoUpdate", DisableAutoUpdate);
                            // The returned SimpleSigning element is the parent for the signing
                            // attributes and the type list below.
                            XElement xess = ConfigFile.AddConfigurationElementElement(xen, "SimpleSigning", string.Empty);
                            ConfigFile.AddConfigurationElementAttribute(xess, "UseSimpleSigning", UseSimpleSigning);
                            ConfigFile.AddConfigurationElementAttribute(xess, "SimpleSigningAttachments", SimpleSigningAttachments);
                            ConfigFile.AddConfigurationElementAttribute(xess, "SimpleSigningAutoStatus", SimpleSigningAutoStatus);
                            ConfigFile.AddConfigurationElementAttribute(xess, "SimpleSigningCertificate", SimpleSigningCertificate);
                            ConfigFile.AddConfigurationElementAttribute(xess, "SimpleSigningCommitmentType", SimpleSigningCommitmentType);
                            ConfigFile.AddConfigurationElementAttribute(xess, "SimpleSigningHashType", SimpleSigningHashType);                            
                            ConfigFile.AddConfigurationElementAttribute(xess, "SimpleSigningPreviewWindow", SimpleSigningPreviewWindow);
                            ConfigFile.AddConfigurationElementAttribute(xess, "SimpleSigningTransformType", SimpleSigningTransformType);
                            ConfigFile.AddConfigurationElementAttribute(xess, "SimpleSigningXadesType", SimpleSigningXadesType);
                            ConfigFile.AddConfigurationElementAttribute(xess, "SimpleSigningCloseAfterSign", SimpleSigningCloseAfterSign);
                            ConfigFile.AddConfigurationElementAttribute(xess, "SimpleSigningSignNextDocument", SimpleSigningSignNextDocument);
                            ConfigFile.AddConfigurationElementAttribute(xess, "UseDocumentDateAsSigningDate", UseDocumentDateAsSigningDate);
                            ConfigFile.AddConfigurationElementAttribute(xess, "AppendPadesToPDF", AppendPadesToPDF);
                            ConfigFile.AddConfigurationElementAttribute(xess, "SimpleSigningUseCurrentDate", SimpleSigningUseCurrentDate);
                            // Each list entry is written as a child element named Type1, Type2,
                            // and so on, counting from 1. For example, two types give
                            // <Type1>..</Type1><Type2>..</Type2>. Load reads every child
                            // regardless of its name and keeps document order.
                            XElement xewx = ConfigFile.AddConfigurationElementElement(xess, "SimpleSigningTypesThatNotRequiredNumber", string.Empty);
                            // An empty list leaves the container element with no Type children.
                            if (SimpleSigningTypesThatNotRequiredNumber.Count > 0)
                            {
                                int i = 0;
                                foreach (LegalActType item in SimpleSigningTypesThatNotRequiredNumber)
                                {
                                    i++;
                                    ConfigFile.AddConfigurationElementElement(xewx, "Type" + i, item.ToString());
                                }
                            }                            
                            XElement xedl = ConfigFile.AddConfigurationElementElement(xen, "DbLog", string.Empty);
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogEnabled", DbLogEnabled);
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogDataSource", DbLogDataSource);
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogDbName", DbLogDbName);
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogEngine", DbLogEngine);
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogLogin", DbLogLogin);
                            // Encrypted like AdminPassword, and decrypted in Load.
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogPassword", CryptographyProvider.Encrypt(DbLogPassword));                            
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogTableFieldComputerName", DbLogTableFieldComputerName);
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogTableFieldDateTime", DbLogTableFieldDateTime);
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogTableFieldDescription", DbLogTableFieldDescription);
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogTableFieldOperation", DbLogTableFieldOperation);
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogTableFieldSessionId", DbLogTableFieldSessionId);
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogTableFieldUserName", DbLogTableFieldUserName);
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogTableName", DbLogTableName);
                            ConfigFile.AddConfigurationElementAttribute(xedl, "DbLogType", DbLogType);                    
                        }
                        else
                        {//elementu nie znaleziono
                            // Creation path: when the file has no Administrative element, a
                            // complete one is appended directly under the root.
                            root.Add(new XElement(NAME,
                            new XAttribute("JavaParameters", JavaParameters),
                            new XAttribute("SmartItemAppending", SmartItemAppending),
                            new XAttribute("HideSkins", HideSkins),
                            new XAttribute("HideMK", HideMK),
                            new XAttribute("HidePrintButton", HidePrintButton),
                            new XAttribute("HideSignAsNORDARIAButton", HideSignAsNORDARIAButton),
                            new XAttribute("HideXmlButton", HideXmlButton),
                            new XAttribute("ShowPasteAsPanel", ShowPasteAsPanel),
                            new XAttribute("HideLegalBasisPanel", HideLegalBasisPanel),                            
                            new XAttribute("ViewerType", this.ViewerType.ToInt()),
                            new XAttribute("UseUnqualifiedCertificates", UseUnqualifiedCertificates),
                            new XAttribute("DebugMode", DebugMode),
                            new XAttribute("SignInSeparatedProcess", SignInSeparatedProcess),
                            new XAttribute("SignInSeparatedProcessx86", SignInSeparatedProcessx86),
                            new XAttribute("GenerateXSDFile", GenerateXSDFile),
                            new XAttribute("DisableSpellChecker", DisableSpellChecker),
                            new XAttribute("AllowGlassWindow", AllowGlassWindow),
                            new XAttribute("RunLocalCopy", RunLocalCopy),
                            new XAttribute("DoNotUpdateInstitutionOnStartup", DoNotUpdateInstitutionOnStartup),                            
                            new XAttribute("DisableAutoUpdate", DisableAutoUpdate),
                            new XElement(
                                 "DefaultDirectory",
                                 new XText(DefaultDirectory),
                                 new XAttribute("CreateSubFolders", CreateSubFolders)
                                 ),
                            new XElement(
                                 "TSASerialNumber",
                                 new XText(TSASerialNumber)
                                 ),
                            new XElement(
                                 "TSAUrl",
                                 new XText(TSAUrl)
                                 ),
                            new XElement(
                                 "AdminPassword",
                                 new XText(CryptographyProvider.Encrypt(AdminPassword))
                            ),
                            new XElement(
                                 "SimpleSigning",
                                 new XAttribute("UseSimpleSigning", UseSimpleSigning),
                                 new XAttribute("SimpleSigningAttachments", SimpleSigningAttachments),                                 
                                 new XAttribute("SimpleSigningAutoStatus", SimpleSigningAutoStatus),
                                 new XAttribute("SimpleSigningCertificate", SimpleSigningCertificate.IsNotNull() ? SimpleSigningCertificate : string.Empty),
                                 new XAttribute("SimpleSigningCommitmentType", SimpleSigningCommitmentType),
                                 new XAttribute("SimpleSigningHashType",SimpleSigningHashType),                                 
                                 new XAttribute("SimpleSigningPreviewWindow", SimpleSigningPreviewWindow),
                                 new XAttribute("SimpleSigningTransformType",SimpleSigningTransformType),
                                 new XAttribute("SimpleSigningXadesType", SimpleSigningXadesType),
                                 new XAttribute("SimpleSigningCloseAfterSign", SimpleSigningCloseAfterSign),
                                 new XAttribute("SimpleSigningSignNextDocument", SimpleSigningSignNextDocument),
                                 new XAttribute("UseDocumentDateAsSigningDate", UseDocumentDateAsSigningDate),
                                 new XAttribute("AppendPadesToPDF", AppendPadesToPDF),
                                 new XAttribute("SimpleSigningUseCurrentDate", SimpleSigningUseCurrentDate)                                 
                            ),
                            new XElement(
                                 "DbLog",
                                 new XAttribute("DbLogDataSource", DbLogDataSource),
                                 new XAttribute("DbLogDbName", DbLogDbName),
                                 new XAttribute("DbLogEnabled", DbLogEnabled),
                                 new XAttribute("DbLogEngine", DbLogEngine),
                                 new XAttribute("DbLogLogin", DbLogLogin),
                                 new XAttribute("DbLogPassword", CryptographyProvider.Encrypt(DbLogPassword)),
                                 new XAttribute("DbLogTableFieldComputerName", DbLogTableFieldComputerName),
                                 new XAttribute("DbLogTableFieldDateTime", DbLogTableFieldDateTime),
                                 new XAttribute("DbLogTableFieldDescription", DbLogTableFieldDescription),
                                 new XAttribute("DbLogTableFieldOperation", DbLogTableFieldOperation),
                                 new XAttribute("DbLogTableFieldSessionId", DbLogTableFieldSessionId),
                                 new XAttribute("DbLogTableFieldUserName", DbLogTableFieldUserName),
                                 new XAttribute("DbLogTableName", DbLogTableName),
                                 new XAttribute("DbLogType", DbLogType)
                                 )
                            ));                            
                        }
                        // Runs for both the update and the creation path, so the file is rewritten
                        // on every successful Save.
                        SaveConfigFile(root, configFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged and swallowed, including an unreadable file and a null
                // value. The file is then left unsaved, and the caller gets no signal.
                ConfigFile.LogException(ex);
            }
        }

        /// <summary>
        /// Pobiera wartości właściwości klasy AdministrativeData wskazanego zewnętrznego pliku konfiguracji:
        /// </summary>
        /// <param name="configFilePath">Ścieżka do zewnętrznego pliku konfiguracji (jeżeli wartość jest "NULL" lub pusta, to zostanie wykorzystana domyslna ścieżka dostępu).</param>
        /// <returns>Zwraca wartości właściwości klasy AdministrativeData.</returns>
        public IConfigFileElement Load(string configFilePath)
        {
            // Any exception inside this block is discarded, and control falls through to the
            // defaults below. Values already read before the failure are overwritten by those
            // defaults.
            try
            {
                if (File.Exists(configFilePath) == true)
                {
                    XElement root = XElement.Load(configFilePath);
                    if (root != null)
                    {
                        IEnumerable<XElement> elements = from xe in root.DescendantsAndSelf()
                                                         where xe.Name.LocalName == NAME
                                                         select xe;
                        // Only this branch returns the file's values. A missing file, a missing
                        // element or any exception ends in the default block below.
                        if (elements.Count() > 0)
                        {//element jest wędrujący                        
                            XElement xen = elements.First();
                            JavaParameters = xen.Attribute("JavaParameters").Value();
                            // Value("false") supplies a fallback when the attribute is missing, so
                            // older files without a switch still load.
                            SmartItemAppending = xen.Attribute("SmartItemAppending").Value("false").ToBoolean();                            
                            DefaultDirectory = xen.Element("DefaultDirectory").Value();
                            // Reverses the encryption applied in Save.
                            AdminPassword = CryptographyProvider.Decrypt(xen.Element("AdminPassword").Value());
                            TSASerialNumber = xen.Element("TSASerialNumber").Value();
                            TSAUrl = xen.Element("TSAUrl").Value();
                            HideSkins = xen.Attribute("HideSkins").Value("false").ToBoolean();
                            HideMK = xen.Attribute("HideMK").Value("false").ToBoolean();
                            HideSignAsNORDARIAButton = xen.Attribute("HideSignAsNORDARIAButton").Value("false").ToBoolean();
                            HidePrintButton = xen.Attribute("HidePrintButton").Value("false").ToBoolean();
                            HideXmlButton = xen.Attribute("HideXmlButton").Value("false").ToBoolean();
                            ShowPasteAsPanel = xen.Attribute("ShowPasteAsPanel").Value("false").ToBoolean();
                            HideLegalBasisPanel = xen.Attribute("HideLegalBasisPanel").Value("false").ToBoolean();                            
                            // A missing CreateSubFolders attribute means true here. The default
                            // block below sets false, so the two fallbacks differ.
                            CreateSubFolders = xen.Element("DefaultDirectory").Attribute("CreateSubFolders").Value("true").ToBoolean();
                            // The integer is cast to the enum without a range check, so any stored
                            // number is accepted. A missing attribute gives 1.
                            ViewerType = (ViewerType)xen.Attribute("ViewerType").Value("1").ToInt();
                            UseUnqualifiedCertificates = xen.Attribute("UseUnqualifiedCertificates").Value("false").ToBoolean();
                            DebugMode = xen.Attribute("DebugMode").Value("false").ToBoolean();
                            SignInSeparatedProcess = xen.Attribute("SignInSeparatedProcess").Value("false").ToBoolean();
                            SignInSeparatedProcessx86 = xen.Attribute("SignInSeparatedProcessx86").Value("false").ToBoolean();
                            GenerateXSDFile = xen.Attribute("GenerateXSDFile").Value("false").ToBoolean();
                            DisableSpellChecker = xen.Attribute("DisableSpellChecker").Value("false").ToBoolean();
                            AllowGlassWindow = xen.Attribute("AllowGlassWindow").Value("false").ToBoolean();
                            DoNotUpdateInstitutionOnStartup = xen.Attribute("DoNotUpdateInstitutionOnStartup").Value("false").ToBoolean();
                            DisableAutoUpdate = xen.Attribute("DisableAutoUpdate").Value("false").ToBoolean();
                            // Files without a SimpleSigning section get the signing defaults
                            // instead of per-attribute fallbacks.
                            XElement xess = xen.Element("SimpleSigning");

                            if (xess.IsNotNull())
                            {
                                UseSimpleSigning = xess.Attribute("UseSimpleSigning").Value("false").ToBoolean();
                                SimpleSigningAttachments = xess.Attribute("SimpleSigningAttachments").Value("false").ToBoolean();
                                SimpleSigningAutoStatus = xess.Attribute("SimpleSigningAutoStatus").Value("false").ToBoolean();
                                SimpleSigningCertificate = xess.Attribute("SimpleSigningCertificate").Value();
                                // The numeric defaults here (5, 2, 0, 1) match those in
                                // SetSimpleSingingDefaultValues, so a missing attribute and a
                                // missing section give the same values.
                                SimpleSigningCommitmentType = xess.Attribute("SimpleSigningCommitmentType").Value("5").ToInt();
                                SimpleSigningHashType = xess.Attribute("SimpleSigningHashType").Value("2").ToInt();                            
                                SimpleSigningPreviewWindow = xess.Attribute("SimpleSigningPreviewWindow").Value("false").ToBoolean();
                                SimpleSigningTransformType = xess.Attribute("SimpleSigningTransformType").Value("0").ToInt();
                                SimpleSigningXadesType = xess.Attribute("SimpleSigningXadesType").Value("1").ToInt();
                                // These five attributes are read with Value() and no explicit
                                // fallback, unlike the switches above.
                                SimpleSigningCloseAfterSign = xess.Attribute("SimpleSigningCloseAfterSign").Value().ToBoolean();
                                SimpleSigningSignNextDocument = xess.Attribute("SimpleSigningSignNextDocument").Value().ToBoolean();                                
                                UseDocumentDateAsSigningDate = xess.Attribute("UseDocumentDateAsSigningDate").Value().ToBoolean();
                                AppendPadesToPDF = xess.Attribute("AppendPadesToPDF").Value().ToBoolean();
                                SimpleSigningUseCurrentDate = xess.Attribute("SimpleSigningUseCurrentDate").Value().ToBoolean();
                                // A fresh list is created, so entries from an earlier Load are
                                // never duplicated.
                                SimpleSigningTypesThatNotRequiredNumber = new List<LegalActType>();
                                XElement xewx = xess.Element("SimpleSigningTypesThatNotRequiredNumber");
                                if (xewx.IsNotNull() && xewx.HasElements)                                
                                {
                                    foreach (XElement item in xewx.Elements())
                                    {
                                        // Each child's text is turned back into a LegalActType by
                                        // name, matching the ToString() used in Save.
                                        SimpleSigningTypesThatNotRequiredNumber.Add(item.Value().GetEnumByName<LegalActType>());
                                    }
                                }
                            }
                            else
                            {
                                // SetSimpleSingingDefaultValues leaves
                                // SimpleSigningCloseAfterSign, UseDocumentDateAsSigningDate and
                                // AppendPadesToPDF untouched. On this path those three keep their
                                // previous values.
                                SetSimpleSingingDefaultValues();
                            }

                            // A missing DbLog section only switches logging off. The other DbLog
                            // properties keep whatever values they had.
                            XElement xedl = xen.Element("DbLog");

                            if (xedl.IsNotNull())
                            {
                                DbLogDataSource = xedl.Attribute("DbLogDataSource").Value();
                                DbLogDbName = xedl.Attribute("DbLogDbName").Value();
                                DbLogEnabled = xedl.Attribute("DbLogEnabled").Value("false").ToBoolean();
                                // Read with no explicit fallback value, unlike DbLogType below.
                                DbLogEngine = xedl.Attribute("DbLogEngine").Value().ToInt();
                                DbLogLogin = xedl.Attribute("DbLogLogin").Value();
                                // Reverses the encryption applied to DbLogPassword in Save.
                                DbLogPassword = CryptographyProvider.Decrypt(xedl.Attribute("DbLogPassword").Value());
                                DbLogTableFieldComputerName = xedl.Attribute("DbLogTableFieldComputerName").Value();
                                DbLogTableFieldDateTime = xedl.Attribute("DbLogTableFieldDateTime").Value();
                                DbLogTableFieldDescription = xedl.Attribute("DbLogTableFieldDescription").Value();
                                DbLogTableFieldOperation = xedl.Attribute("DbLogTableFieldOperation").Value();
                                DbLogTableFieldSessionId = xedl.Attribute("DbLogTableFieldSessionId").Value();
                                DbLogTableFieldUserName = xedl.Attribute("DbLogTableFieldUserName").Value();
                                DbLogTableName = xedl.Attribute("DbLogTableName").Value();
                                DbLogType = xedl.Attribute("DbLogType").Value("0").ToInt();
                            }
                            else
                            {
                                DbLogEnabled = false;
                            }
                            return this;
                        }
                    }
                }
            }
            catch { }
            //wartości domyślne (brak informacji w pliku konfiguracji lub wystąpił wyjątek)
            JavaParameters = string.Empty;
            SmartItemAppending = false;
           
            DefaultDirectory = string.Empty;
            TSASerialNumber = String.Empty;
            TSAUrl = String.Empty;
            HideSkins = false;
            HideMK = false;
            HideXmlButton = false;
            HideSignAsNORDARIAButton = false;
            HidePrintButton = false;
            // Differs from the "true" fallback used when only the CreateSubFolders attribute is
            // missing.
            CreateSubFolders = false;
            ViewerType = ConfigFileElements.ViewerType.HTML;
            UseUnqualifiedCertificates = false;
            DebugMode = false;
            SignInSeparatedProcess = false;
            SignInSeparatedProcessx86 = false;
            GenerateXSDFile = false;
            DisableSpellChecker = false;            
            ShowPasteAsPanel = false;
            HideLegalBasisPanel = false;
            AdminPassword = string.Empty;
            AllowGlassWindow = false;
            DoNotUpdateInstitutionOnStartup = false;
            DisableAutoUpdate = false;
            // The helper does not set UseDocumentDateAsSigningDate, AppendPadesToPDF or
            // SimpleSigningCloseAfterSign. The next two lines set the first two, and
            // SimpleSigningCloseAfterSign is not reset here.
            SetSimpleSingingDefaultValues();
            UseDocumentDateAsSigningDate = true;
            AppendPadesToPDF = false;
            //DbLog
            DbLogDataSource = String.Empty;
            DbLogDbName = String.Empty;
            DbLogEnabled = false;
            DbLogEngine = 0;
            DbLogLogin = String.Empty;
            DbLogPassword = String.Empty;
            DbLogTableFieldComputerName = String.Empty;
            DbLogTableFieldDateTime = String.Empty;
            DbLogTableFieldDescription = String.Empty;
            DbLogTableFieldOperation = String.Empty;
            DbLogTableFieldSessionId = String.Empty;
            DbLogTableFieldUserName = String.Empty;
            DbLogTableName = String.Empty;
            DbLogType = 0;
            return this;
        }

        /// <summary>
        /// Resets the SimpleSigning group and replaces the type list with an empty one. It is
        /// shared by the missing-section path in Load and the fallback block.
        /// </summary>
        private void SetSimpleSingingDefaultValues()
        {
            UseSimpleSigning = false;
            SimpleSigningAttachments = true;
            SimpleSigningAutoStatus = false;
            SimpleSigningCertificate = string.Empty;
            SimpleSigningCommitmentType = 5;
            SimpleSigningHashType = 2;            
            SimpleSigningPreviewWindow = true;
            SimpleSigningTransformType = 0;
            SimpleSigningXadesType = 1;
            SimpleSigningSignNextDocument = false;
            SimpleSigningUseCurrentDate = false;
            SimpleSigningTypesThatNotRequiredNumber = new List<LegalActType>();
        }

        public IConfigFileElement[] LoadAll(string configFilePath)
        {
            return new IConfigFileElement[] { Load(configFilePath) };
        }

        /// <summary>
        /// Usuwa danej element z pliku konfiguracji.
        /// </summary>
        /// <param name="configFilePath">Ścieżka do zewnętrznego pliku konfiguracji (jeżeli wartość jest "NULL" lub pusta, to zostanie wykorzystana domyślna ścieżka dostępu).</param>
        public void RemoveAll(string configFilePath)
        {
            // Unlike Save and Load, there is no try/catch here, so load and save errors reach the
            // caller. A missing file is a silent no-op.
            if (File.Exists(configFilePath) == true)
            {
                XElement root = XElement.Load(configFilePath);
                IEnumerable<XElement> elements = from xe in root.DescendantsAndSelf()
                                                 where xe.Name.LocalName == NAME
                                                 select xe;
                if (elements.Count() > 0)
                {
                    // Only the first matching element is removed. Further Administrative elements
                    // stay in the file.
                    XElement xe = elements.FirstOrDefault();
                    if (xe != null)
                    {
                        xe.Remove();
                        // The file is rewritten only when an element was actually removed.
                        SaveConfigFile(root, configFilePath);
                    }
                }
            }
         }

        /// <summary>
        /// Zwalnia zasoby używane przez tę klasę.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
