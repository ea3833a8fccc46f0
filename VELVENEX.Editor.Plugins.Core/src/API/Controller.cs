using VELVENEX.Editor.Plugins.Core.Extensions;
using VELVENEX.Editor.Plugins.Core.Forms;
using VELVENEX.Editor.Plugins.Core.Security;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VELVENEX.Editor.Plugins.Core.API
{
    internal class Controller : IDisposable, IController
    {
        #region fields
        private const string CONFIG_PATH_FILE_NAME = "ChooseConfigurationFile.xml";
        private const string CONFIG_FILE_NAME = "Legislator.Data.conf";

        private const string KEY_INVALID_MESSAGE = "Klucz licencyjny programu Legislator jest niepoprawny!";

        public const string LEGISLATOR_FILE_NAME = "VELVENEX.UI.exe";
        #endregion
        #region singleton
        private static Controller m_PluginInstance;
        public Invoker Invoker { get; set; }
        public string LegislatorPath { get; private set; }
        #region events
        public event EventHandler DocumentSaved;

        public event EventHandler RequestSaved;

        public event EventHandler ZipxMustByOpen;

        public event EventHandler ZipxWasOpened;
        #endregion

        public static IController PluginInstance
        {
            get
            {
                if (m_PluginInstance == null)
                    try
                    {
                        m_PluginInstance = new Controller();
                    }
                    catch (Exception ex)
                    {
                        m_PluginInstance = null;
                        throw new Exception("Błąd podczas inicjalizacji kontrolera dla dodatków programu Legislator!", ex);
                    }
                return m_PluginInstance;
            }
        }
        public static IController GetController(string legislatorPath)
        {
            if (m_PluginInstance == null)
                m_PluginInstance = new Controller(legislatorPath);
            return m_PluginInstance;
        }
        #endregion

        #region CommonEventHandler
        private void DoZipxWasOpened(object sender, EventArgs e)
        {
            if (m_PluginInstance != null && m_PluginInstance.ZipxWasOpened != null)
                m_PluginInstance.ZipxWasOpened(sender, e);
        }

        private void DoDocumentSaved(object sender, EventArgs e)
        {
            if (m_PluginInstance != null && m_PluginInstance.DocumentSaved != null)
                m_PluginInstance.DocumentSaved(sender, e);
        }

        private void DoRequestSaved(object sender, EventArgs e)
        {
            if (m_PluginInstance != null && m_PluginInstance.RequestSaved != null)
                m_PluginInstance.RequestSaved(sender, e);
        }

        private void DoZipxMustByOpen(object sender, EventArgs e)
        {
            if (m_PluginInstance != null && m_PluginInstance.ZipxMustByOpen != null)
            {
                if (IsLegislatorPlugin(true))
                {
                    throw new Exception("Zdarzenie jest przeznaczone wyłącznie dla programów zewnętrznych!");
                }
                ZipxMustByOpen(sender, e);
            }
        }
        #endregion

        private List<string> PluginModulesNames = new List<string>();

        private bool isRegistered = true;

        private Controller()
        {
            string legislatorPath = OnlyForPlugins();

            if (legislatorPath != null && File.Exists(legislatorPath))
            {
                LegislatorPath = Path.GetDirectoryName(legislatorPath);
                if (File.Exists(Path.Combine(Application.StartupPath, LEGISLATOR_FILE_NAME)))
                {
                    Invoker = new Invoker();
                }
                else
                {
                    Invoker = new Invoker(LegislatorPath);
                }
            }
        }

        private Controller(string legislatorPath)
        {
            if (string.IsNullOrEmpty(legislatorPath))
            {
                throw new Exception("Nie przekazano ścieżki do programu Legislator!");
            }
            if (!Directory.Exists(legislatorPath))
            {
                throw new Exception("Nie znaleziono wskazanej ścieżki do programu Legislator!");
            }
            string legislatorFilePath = Path.Combine(legislatorPath, LEGISLATOR_FILE_NAME);
            if (!File.Exists(legislatorFilePath))
            {
                throw new Exception("We wskazanym katalogu nie znajdują się pliki programu Legislator!");
            }
            m_PluginInstance = this;
            LegislatorPath = legislatorPath;
            Invoker = new Invoker(legislatorPath);
            isRegistered = CopyConfigFile();

            if (isRegistered)
            {
                if (!IsValidLegislatorLicenseKey())
                {
                    isRegistered = false;
                    CheckRegistration();
                }
                InitializeSkins();
            }
        }

        private string GetConfigurationDirectory()
        {
            string configDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");
            return configDir;
        }
        private string GetConfigFilePath()
        {
            string configFilePath = string.Empty;
            var path = GetConfigurationDirectory();
            if (File.Exists(Path.Combine(path, CONFIG_PATH_FILE_NAME)))
            {
                try
                {
                    if (!File.Exists(configFilePath))
                    {
                        configFilePath = XElement.Load(Path.Combine(path, CONFIG_PATH_FILE_NAME)).Value;
                    }
                }
                catch { }
            }
            return configFilePath;
        }
        private bool CopyConfigFile()
        {
            string configFilePath = GetConfigFilePath();
            if (File.Exists(configFilePath))
            {
                XElement configFile = XElement.Load(configFilePath);
                if (!configFile.HasElements)
                {
                    return RegisterApp(configFilePath);
                }
                else
                {
                    if (configFile.Element("LegislatorLicenseKey") == null)
                    {
                        return RegisterApp(configFilePath);
                    }
                    else
                    {
                        CopyConfigFile(configFilePath);
                    }
                }
            }
            else
            {
                return RegisterApp(configFilePath);
            }
            return true;
        }
        private void CopyConfigFile(string configFilePath)
        {
            if (string.IsNullOrEmpty(configFilePath))
            {
                return;
            }
            string configDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");
            if (configFilePath.ToLower().Contains(configDir.ToLower()))
            {
                return;//do nothing
            }
            GetLegislatorApiController().CopyConfigFile(configFilePath);
        }

        private bool IsProton()
        {
            return Application.ProductName.ToLower().Contains("proton");
        }

        private bool RegisterApp(string configFilePath)
        {
            if (IsProton())
            {
                SetConfigFileSettings(false);
                if (ProtonRegisterFormDialog.RegisterApp(this, configFilePath))
                {
                    CopyConfigFile();
                    return true;
                }
            }
            return false;
        }

        private void CheckRegistration()
        {
            if (!isRegistered)
            {
                throw new Security.InvalidLicenseException(KEY_INVALID_MESSAGE);
            }
        }

        public void RemoveFile(string zipxFilePath, string internalPath)
        {
            CheckRegistration();
            GetLegislatorApiController().RemoveFile(zipxFilePath, internalPath);
        }
        public void ChangeDateAndNumber(string zipxFilePath, object metadata)
        {
            CheckRegistration();
            GetLegislatorApiController().ChangeDateAndNumber(zipxFilePath, metadata);
        }
        public string CreateMagicWordDocument(string textToWrite)
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().CreateMagicWordDocument(textToWrite);
        }
        public Form GetOptionsForm(bool modal)
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().GetOptionsForm(modal);
        }
        public void ShowSollalorForm()
        {
            SetConfigFileSettings();
            CheckRegistration();
            GetLegislatorApiController().ShowSollalorForm(true);
        }
        public string CreateNewAmendment()
        {
            SetConfigFileSettings(); CheckRegistration();
            return GetLegislatorApiController().CreateNewAmendment();
        }
        public string CreateNewTechnicalAmendment()
        {
            SetConfigFileSettings(); CheckRegistration();
            return GetLegislatorApiController().CreateNewTechnicalAmendment();
        }
        public string CreateNewAmendmentUsingTrackingChanges()
        {
            throw new NotSupportedException("Funkcjonalność nie jest dłużej wspierana!");
        }
        public string CreateNewConsolidation()
        {
            SetConfigFileSettings(); CheckRegistration();
            return GetLegislatorApiController().CreateNewConsolidation();
        }
        public object CreateDocumentBasedOnXmlFile(string xmlFilePath, string zipxFilePath)
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().CreateDocumentBasedOnXmlFile(xmlFilePath, zipxFilePath);
        }
        /// <summary>
        /// Metoda generuje plik xml na podstawie przekazanego aktu prawnego
        /// </summary>
        /// <param name="rtfFilePath">ścieżka do właściwego rtf</param>
        /// <param name="metadata">metadane aktu prawnego</param>
        /// <returns></returns>
        public object CreateXmlBasedOnRtfFile(string rtfFilePath, ILegalActMetadata metadata)
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().CreateXmlBasedOnRtfFile(rtfFilePath, metadata);
        }
        /// <summary>
        /// Metoda tworzy obiekt, należący do legislatora na podstawie przekazanych parametrów
        /// </summary>
        /// <param name="nameNominative">nazwa w mianowniku</param>
        /// <param name="nameGenetive">nazwa w dopełniaczu</param>
        /// <param name="isDefault">wartość domyślna</param>
        /// <returns></returns>
        public ILegalActAuthor CreateLegalActAuthor(string nameNominative, string nameGenetive, bool isDefault)
        {
            return new LegalActAuthor
            {
                IsDefault = isDefault,
                NameGenetive = nameGenetive,
                NameNominative = nameNominative
            };
        }
        /// <summary>
        /// Metoda tworzy obiekt, należący do legislatora na podstawie przekazanych parametrów
        /// </summary>
        /// <param name="nameNominative">nazwa w mianowniku</param>
        /// <param name="nameGenetive">nazwa w dopełniaczu</param>
        /// <returns></returns>
        public ILegalActAuthor CreateLegalActAuthor(string nameNominative, string nameGenetive)
        {
            return this.CreateLegalActAuthor(nameNominative, nameGenetive, false);
        }
        /// <summary>
        /// Metoda tworzy obiekt, należący do legislatora na podstawie przekazanych parametrów
        /// </summary>
        /// <param name="type"></param>
        /// <param name="date"></param>
        /// <param name="number"></param>
        /// <param name="status"></param>
        /// <param name="title"></param>
        /// <param name="authors"></param>
        /// <returns></returns>
        public ILegalActMetadata CreateLegalActMetadata(string type, DateTime date, string number, string status, string title, params ILegalActAuthor[] authors)
        {
            return new LegalActMetadata
            {
                Date = date,
                Number = number,
                Status = status,
                IsFrozen = false,
                IsSigned = false,
                Title = title,
                Type = type
            }.SetAuthors(authors);
        }
        public ILegalActMetadata GetLegalActMetadata(string zipxFilePath)
        {
            return new LegalActMetadata().LoadData(this, zipxFilePath);
        }
        /// <summary>
        /// Metoda tworzy i zwraca dostępne rodzaje aktów prawnych
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetLegalActTypes()
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().GetLegalActTypes();
        }
        /// <summary>
        /// Metoda tworzy i zwraca dostępnych wnioskodawców w akcie prawnym
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ILegalActAuthor> GetAuthors()
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().GetAuthors();
        }
        /// <summary>
        /// Metoda tworzy nowy pusty plik zipx ustawy i zapisuje go w podanej ścieżce
        /// </summary>
        /// <param name="destinationFilePath">ścieżka do docelowego pliku zipx</param>
        /// <returns></returns>
        public object CreateDocument(string destinationFilePath)
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().CreateDocument(destinationFilePath);
        }
        /// <summary>
        /// Metoda tworzy nowy zawierający jedynie konstrytucyjne struktury plik zipx aktu prawnego
        /// i zapisuje go w podanej ścieżce
        /// </summary>
        /// <param name="destinationFilePath"></param>
        /// <param name="legalActType"></param>
        /// <param name="author"></param>
        /// <param name="number"></param>
        /// <param name="date"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public object CreateDocument(string destinationFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title)
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().CreateDocument(destinationFilePath, legalActType, author, number, date, title);
        }
        /// <summary>
        /// Metoda zmienia informacje dotyczące aktu prawnego zawarte w podanym pliku zipx
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliku zipx</param>
        /// <param name="legalActType"></param>
        /// <param name="author"></param>
        /// <param name="number"></param>
        /// <param name="date"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public object ChangeDocumentMetadata(string zipxFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title)
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().ChangeDocumentMetadata(zipxFilePath, legalActType, author, number, date, title);
        }
        /// <summary>
        /// Metoda uruchamia plugin do kopiowania istniejącego aktu prawnego i
        /// zainicjowany z ustawami takimi same jakie ma przekazany akt prawny i
        /// zapisuje go w podanej ścieżce
        /// </summary>
        /// <param name="destinationFilePath"></param>
        /// <returns></returns>
        public string CreateDocumentFromExisting(string destinationFilePath)
        {
            return CreateDocumentFromExisting(null, destinationFilePath);
        }
        /// <summary>
        /// Metoda tworzy nowy akt prawny na podstawie istniejącego pliku zipx i zapisuje go w podanej ścieżce
        /// </summary>
        /// <param name="sourceFilePath">ścieżka do źródłowego pliku zipx</param>
        /// <param name="destinationFilePath">ścieżka do docelowego pliku</param>
        /// <returns></returns>
        public string CreateDocumentFromExisting(string sourceFilePath, string destinationFilePath)
        {
            SetConfigFileSettings();
            if (sourceFilePath == null)
            {
                sourceFilePath = string.Empty;
            }
            if (destinationFilePath == null)
            {
                destinationFilePath = string.Empty;
            }
            CheckRegistration();
            return GetLegislatorApiController().CreateDocumentFromExisting(sourceFilePath, destinationFilePath);
        }

        /// <summary>
        /// Metoda podpisuje aktualnie otwarty w programie dokument
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliku zipx, dla którego należy utworzyć podpis. Jeżeli ścieżka jest pusta, a do akt jest otwarty dokument w edytorze programu Legislator, to dokument prawny jest podpisywany.</param>
        /// <param name="counterSign">wartość prawda/fałsz, jeżeli wartość jest ustawiona na wartość prawda, to podpis jest kontrasygnatą, a nie podpisem właściwym</param>
        /// <returns></returns>
        public bool SignDocument(string zipxFilePath, bool counterSign = false)
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().Sign(zipxFilePath, counterSign);
        }
        /// <summary>
        /// Metoda otwiera aktualny dokument oraz przekazuje w obiekcie tablice ścieżek
        /// do wskazanych plików zipx dla których zostanie otworzony żądanie w
        /// programie Legislator
        /// </summary>
        public void CreateRequest()
        {
            string[] pathArray = null;
            CreateRequest(pathArray);
        }
        /// <summary>
        /// Metoda otwiera aktualny dokument oraz przekazuje w obiekcie tablice ścieżek
        /// do wskazanych plików zipx dla których zostanie otworzony żądanie w
        /// programie Legislator
        /// </summary>
        /// <param name="zipxFilePaths"></param>
        public void CreateRequest(params string[] zipxFilePaths)
        {
            SetConfigFileSettings();
            CheckRegistration();
            GetLegislatorApiController().CreateRequest(zipxFilePaths);
        }
        /// <summary>
        /// Metoda otwiera edytor programu Legislator i wczytuje przekazane żądanie
        /// </summary>
        /// <param name="requestFilePath"></param>
        public void OpenRequest(string requestFilePath)
        {
            SetConfigFileSettings();
            CheckRegistration();
            GetLegislatorApiController().OpenRequest(requestFilePath);
        }
        /// <summary>
        /// Metoda inicjalizuje skórki programu
        /// </summary>
        public void InitializeSkins()
        {
            SetConfigFileSettings();
            CheckRegistration();
            GetLegislatorApiController().InitializeSkins();
        }
        /// <summary>
        /// Metoda zwraca wybraną skórkę programu
        /// </summary>
        /// <returns></returns>
        public string GetSkin()
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().GetSkin();
        }
        /// <summary>
        /// Metoda zwraca listę dostępnych skórek programu
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetSkins()
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().GetSkins();
        }
        /// <summary>
        /// Metoda zmienia wybraną skórkę programu
        /// </summary>
        /// <param name="style"></param>
        public void SetSkinStyle(string style)
        {
            SetConfigFileSettings();
            CheckRegistration();
            GetLegislatorApiController().SetSkinStyle(style);
        }
        /// <summary>
        /// Metoda tworzy na podstawie przekazanego pliku zipx plik pdf
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliku zipx</param>
        /// <returns></returns>
        public string CreatePdf(string zipxFilePath, bool showPdfFile)
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().CreatePdf(zipxFilePath, showPdfFile);
        }
        /// <summary>
        /// Metoda tworzy na podstawie przekazanego pliku zipx plik html
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliku zipx</param>
        /// <returns></returns>
        public string CreateHtml(string zipxFilePath)
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().CreateHtml(zipxFilePath);
        }
        /// <summary>
        /// Metoda otwiera plik zipx w nowej instancji edytora programu Legislator
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliom zipx</param>
        public Form OpenFile(string zipxFilePath)
        {
            SetConfigFileSettings();
            CheckRegistration();
            var legislatorForm = GetLegislatorApiController().CreateEditor(zipxFilePath);
            if (legislatorForm != null)
            {
                var evInfo = legislatorForm.GetType().GetEvent("ZipxLoadedCompleted");
                var medInfo = this.GetType().GetMethod("DoZipxWasOpened", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var del = Delegate.CreateDelegate(evInfo.EventHandlerType, this, medInfo);
                evInfo.AddEventHandler(legislatorForm, del);
                GetLegislatorApiController().OpenFile(legislatorForm, zipxFilePath);

                var evInfoS = legislatorForm.GetType().GetEvent("DocumentSaved");
                var medInfoS = this.GetType().GetMethod("DoDocumentSaved", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                var delS = Delegate.CreateDelegate(evInfoS.EventHandlerType, this, medInfoS);
                evInfoS.AddEventHandler(legislatorForm, delS);
                return legislatorForm;
            }
            return null;
        }
        /// <summary>
        /// Metoda otwiera plik zipx w nowej instancji edytora programu Legislator
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliom zipx</param>
        public Form OpenFileTrackingChanges(string zipxFilePath)
        {
            throw new NotSupportedException("Funkcjonalność nie jest dłużej wspierana!");
        }
        /// <summary>
        /// Metoda dołącza plik do archiwum w passwordProtected lub unprotected
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliku zipx</param>
        /// <param name="filePath">ścieżka do pliku</param>
        public void AppendCustomFile(string zipxFilePath, string filePath)
        {
            SetConfigFileSettings();
            CheckRegistration();
            GetLegislatorApiController().AppendCustomFile(zipxFilePath, filePath);
        }
        /// <summary>
        /// Metoda dołącza plik do archiwum w passwordProtected lub unprotected
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliku zipx</param>
        /// <param name="fileName">w przypadku pliku password protected wystarczy nazwa pliku, dla unprotected należy podać pełną ścieżkę pliku</param>
        /// <param name="fileData"></param>
        public void AppendCustomFile(string zipxFilePath, string fileName, byte[] fileData)
        {
            SetConfigFileSettings();
            CheckRegistration();
            GetLegislatorApiController().AppendCustomFile(zipxFilePath, fileName, fileData);
        }
        /// <summary>
        /// Metoda odczytuje plik z archiwum passwordProcted i unprotected
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliku zipx</param>
        /// <param name="fileName">nazwa pliku</param>
        /// <returns></returns>
        public byte[] GetCustomFile(string zipxFilePath, string fileName)
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().GetCustomFile(zipxFilePath, fileName);
        }

        #region Publish
        /// <summary>
        /// Metoda Publikuje plik jako załączniki w publikacji zipx z zawartościa załączników oraz metadanych
        /// Podany plik zostanie ustawiony w publikacji jako :-> Element dokumentu publikowanego (Element publikacji) 
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do zipx</param>
        public void PublishInSOLLALOR(string zipxFilePath)
        {
            SetConfigFileSettings();
            CheckRegistration();

            GetLegislatorApiController().PublishInSOLLALOR(zipxFilePath, true);
        }
        /// <summary>
        /// Ta metoda publikacji nie jest już dłużej wspierana
        /// </summary>
        /// <param name="path">ścieżka pliku głównego dokumentu publikacji</param>
        /// <param name="attachments">ścieżki do plików publikacji</param>
        public void PublishInSOLLALOR(string path, params string[] attachments)
        {
            throw new NotImplementedException("Ta metoda publikacji nie jest już dłużej wspierana!");
        }
        #endregion
        /// <summary>
        /// Metoda odczytuje plik z archiwum password protected lub unprotected
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliku zipx</param>
        /// <param name="fileName">nazwa pliku</param>
        /// <returns></returns>
        public byte[] GetFile(string zipxFilePath, string fileName)
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().GetFile(zipxFilePath, fileName);
        }
        /// <summary>
        /// Metoda wyodrębnia załączniki z pliku archiwum zipx w unprotected
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliku zipx</param>
        /// <param name="path">ścieżka do katalogu docelowego, gdzie nastąpi odczyt załączników</param>
        public void ExtractAttachments(string zipxFilePath, string path)
        {
            SetConfigFileSettings();
            CheckRegistration();
            GetLegislatorApiController().ExtractAttachments(zipxFilePath, path);
        }
        /// <summary>
        /// Metoda dołącza plik do archiwum w unprotected
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliku zipx</param>
        /// <param name="filePath">nazwa pliku</param>
        public void AppendFile(string zipxFilePath, string filePath)
        {
            SetConfigFileSettings();
            CheckRegistration();
            GetLegislatorApiController().AppendFile(zipxFilePath, filePath);
        }
        /// <summary>
        /// Metoda dołącza plik do archiwum w unprotected
        /// lub w przypadku katalogu passwordProtected tworzy na nowo cały plik zipx
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliku zipx</param>
        /// <param name="filePath">ścieżka do pliku</param>
        /// <param name="customFolder">folder w spakowanym pliku</param>
        public void AppendFile(string zipxFilePath, string filePath, string customFolder)
        {
            SetConfigFileSettings();
            CheckRegistration();
            GetLegislatorApiController().AppendFile(zipxFilePath, filePath, customFolder);
        }
        /// <summary>
        /// Metoda dołącza plik do archiwum w unprotected
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliku zipx</param>
        /// <param name="fileData">zawartość pliku</param>
        /// <param name="internalPath">ścieżka wewnątrz pliku zipx</param>
        public void AppendFileAs(string zipxFilePath, byte[] fileData, string internalPath)
        {
            SetConfigFileSettings();
            CheckRegistration();
            GetLegislatorApiController().AppendFileAs(zipxFilePath, fileData, internalPath);
        }
        /// <summary>
        /// Metoda pobiera informacje dotyczące podpisu cyfrowego przekazanego dokumentu xml
        /// </summary>
        /// <param name="document">dokument</param>
        /// <returns></returns>
        public DigitalSignaturesInfo GetDigitalSignatureInfos(XElement document)
        {
            SetConfigFileSettings();
            CheckRegistration();
            return GetLegislatorApiController().GetDigitalSignatureInfos(document);
        }
        /// <summary>
        /// Metoda pobiera informacje dotyczące podpisu cyfrowego przekazanego dokumentu prawnego
        /// </summary>
        /// <param name="zipxFilePath">ścieżka do pliku zipx</param>
        /// <returns></returns>
        public DigitalSignaturesInfo GetDigitalSignatureInfos(string zipxFilePath)
        {
            if (zipxFilePath != null && File.Exists(zipxFilePath))
            {
                var document = GetLegislatorApiController().GetXmlFromZipx(zipxFilePath);
                return GetDigitalSignatureInfos(document);
            }
            return null;
        }

        public void ReloadFootnotes()
        {
            OnlyForPlugins();
            CheckRegistration();
            GetLegislatorApiController().ReloadFootnotes();
        }

        /// <summary>
        /// Metoda zwraca bieżącą aktywną i wybraną kartę w edytorze
        /// </summary>
        /// <returns></returns>
        public Form GetCurrentEditorForm()
        {
            OnlyForPlugins();
            return GetLegislatorApiController().GetCurrentEditorForm();
        }

        /// <summary>
        /// Metoda zapisuje bieżący aktywny dokument w edytorze programu Legislator
        /// </summary>
        public void SaveCurrentDocument()
        {
            OnlyForPlugins();
            GetLegislatorApiController().SaveCurrentDocument();
        }

        /// <summary>
        /// Metoda zapisuje bieżący aktywny dokument w edytorze programu Legislator.
        /// Zapis jest wykonywany w specjalny sposób.
        /// Wymusza odczyt treści RTF i odświeżenie formatowania.
        /// </summary>
        public void FullSaveCurrentDocument()
        {
            OnlyForPlugins();
            GetLegislatorApiController().FullSaveCurrentDocument();
        }

        /// <summary>
        /// Metoda zwraca ścieżkkę do pliku zipx bieżącego dokumentu otwartego w edytorze programu Legislator
        /// </summary>
        /// <returns></returns>
        public string GetCurrentDocumentPath()
        {
            OnlyForPlugins();
            return GetLegislatorApiController().GetCurrentDocumentPath();
        }

        /// <summary>
        /// Metoda przekazuje bieżący otwarty dokument do wskazanego formatu
        /// </summary>
        /// <param name="formatExtension">typ dokuemntu do eksportu np. doc, docx, odt, rtf</param>
        /// <returns>ścieżka do pliku przeznaczonego dokumentu</returns>
        public string ExportCurrentDocument(string formatExtension)
        {
            return ExportCurrentDocument(formatExtension, null);
        }

        /// <summary>
        /// Metoda przekazuje bieżący otwarty dokument do wskazanego formatu
        /// </summary>
        /// <param name="formatExtension">typ dokuemntu do eksportu np. doc, docx, odt, rtf</param>
        /// <param name="dir">ścieżka do katalogu gdzie zostanie zapisany dokument, może być ustawiona wartość null</param>
        /// <returns>ścieżka do pliku przeznaczonego dokumentu</returns>
        public string ExportCurrentDocument(string formatExtension, string dir)
        {
            return ExportCurrentDocument(formatExtension, dir, null);
        }
        /// <summary>
        /// Metoda przekazuje bieżący otwarty dokument do wskazanego formatu
        /// </summary>
        /// <param name="formatExtension">typ dokuemntu do eksportu np. doc, docx, odt, rtf</param>
        /// <param name="dir">ścieżka do katalogu gdzie zostanie zapisany dokument, może być ustawiona wartość null</param>
        /// <param name="fileNameWithoutExt">nazwa pliku bez rozszerzenia, jeżeli nie przekazany to zostanie zastosowana nazwa oryginalna, prarmetr może być ustawiony na null</param>
        /// <returns>ścieżka do pliku przeznaczonego dokumentu</returns>
        public string ExportCurrentDocument(string formatExtension, string dir, string fileNameWithoutExt)
        {
            OnlyForPlugins();
            return GetLegislatorApiController().ExportCurrentDocument(formatExtension, dir, fileNameWithoutExt);
        }

        /// <summary>
        /// Metoda zwraca domyślny katalog konfiguracyjny programu Legislator
        /// </summary>
        /// <returns></returns>
        public string GetDefaultConfigurationDirectory()
        {
            return GetLegislatorApiController().GetDefaultConfigurationDirectory();
        }

        /// <summary>
        /// Metoda zwraca domyślny katalog temp programu Legislator
        /// </summary>
        /// <returns></returns>
        public string GetDefaultTempDirectory()
        {
            return GetLegislatorApiController().GetDefaultTempDirectory();
        }

        /// <summary>
        /// Metoda obsługuje informację o wyjątku i przekazuje ją do logu programu Legislator
        /// </summary>
        /// <param name="ex">wyjątek do logowania</param>
        public void LogException(Exception ex)
        {
            GetLegislatorApiController().LogException(ex);
        }

        /// <summary>
        /// Metoda deszyfruje zaszyfrowany ciąg znaków do postaci normalnej
        /// </summary>
        /// <param name="s">wartość zakodowana</param>
        /// <returns>wartość odkodowana</returns>
        public string CryptographyProvider_Decrypt(string s)
        {
            OnlyForPlugins();
            string result = string.Empty;
            try
            {
                result = Extensions.Formats.Neutral(s);
            }
            catch { }
            if (string.IsNullOrEmpty(result))
            {
                result = GetLegislatorApiController().CryptographyProvider_Decrypt(s);
            }
            return result;
        }

        /// <summary>
        /// Metoda szyfruje ciąg znaków
        /// </summary>
        /// <param name="s">wartość normalna</param>
        /// <returns>wartość zakodowana</returns>
        public string CryptographyProvider_Encrypt(string s)
        {
            OnlyForPlugins();
            string result = string.Empty;
            try
            {
                result = Extensions.Formats.Normalize(s);
            }
            catch { }
            if (string.IsNullOrEmpty(result))
            {
                result = GetLegislatorApiController().CryptographyProvider_Encrypt(s);
            }
            return result;
        }

        /// <summary>
        /// Metoda zwraca informację o kluczu
        /// </summary>
        /// <param name="licenseKey">klucz do sprawdzenia</param>
        /// <param name="licenseType">typ klucza</param>
        /// <returns></returns>
        public ILicenseKeyInfo ValidateLicenseKey(string licenseKey, int licenseType)
        {
            OnlyForPlugins();
            return GetLegislatorApiController().ValidateLicenseKey(licenseKey, licenseType);
        }

        /// <summary>
        /// Metoda nie tworzy już klucza licencyjnego i zawsze zwraca wartość null
        /// </summary>
        /// <param name="taxNumber"></param>
        /// <param name="expirationDate"></param>
        /// <param name="licenseType"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public string CreateLicenseKey(string taxNumber, DateTime expirationDate, int licenseType, string version)
        {
            return null;
        }

        /// <summary>
        /// Metoda dodaje do bieżącego dokumentu tekst w wykorzystaniem bieżącego stylu
        /// W przypadku zastosowania wielolinijkowego tekstu polecane jest stosowanie znacznika
        /// końca linii \r\n, można także stosować znacznik tabulacji w postaci pojedynczego znaku \t
        /// </summary>
        /// <param name="text"></param>
        public void InsertDocumentText(string text)
        {
            OnlyForPlugins();
            GetLegislatorApiController().InsertDocumentText(text);
        }
        /// <summary>
        /// Metoda dodaje do bieżącego dokumentu tekst, zawartość pliku, treść żądania, wypełnienie formularza
        /// w wykorzystaniem bieżącego stylu
        /// W przypadku zastosowania wielolinijkowego tekstu polecane jest stosowanie znacznika
        /// końca linii \r\n, można także stosować znacznik tabulacji w postaci pojedynczego znaku \t
        /// </summary>
        /// <param name="textOrFilePath">zawartość jaka ma zostać dodana do dokumentu</param>
        /// <param name="contentType">typ informacji, jaki jest przekazywany do metody</param>
        /// <param name="position">miejsce gdzie nastąpi wstawienie przekazanej zawartości</param>
        public void AppendDocumentContent(string textOrFilePath, DocumentContentType contentType, DocumentPositionType position)
        {
            OnlyForPlugins();
            GetLegislatorApiController().AppendDocumentContent(textOrFilePath, contentType, position);
        }
        /// <summary>
        /// Metoda wstawia do bieżącego dokumentu przekazany typ dzielenia (sekcji)
        /// </summary>
        /// <param name="breakType">typ dzielenia</param>
        /// <param name="paperKind">typ papieru</param>
        /// <param name="landscape">obrócony</param>
        public void AppendDocumentBreak(DocumentBreakType breakType, DocumentPageKindType paperKind, bool landscape)
        {
            OnlyForPlugins();
            GetLegislatorApiController().AppendDocumentBreak(breakType, paperKind, landscape);
        }

        /// <summary>
        /// Metoda powoduje czyszczenie pamięci, wykonuje forsowane zamykanie dokumentów, czyścenie pamięci podręcznej
        /// </summary>
        public void ClearMemory()
        {
            GetLegislatorApiController().ClearMemory();
        }

        /// <summary>
        /// Metoda otwiera plik zipx asynchronicznie, występuje zdarzenie ZipxWasOpened informujące o operacji
        /// </summary>
        /// <param name="filePath">ścieżka do pliku zipx</param>
        public void LoadZipxFile(string filePath)
        {
            OnlyForPlugins();
            GetLegislatorApiController().LoadZipxFile(filePath);
        }

        /// <summary>
        /// Metoda konwertuje plik rtf do docx w technologii RTF Kit
        /// </summary>
        /// <param name="rftFilePath">ścieżka do pliku rtf, jaki zostanie przekonwertowany</param>
        /// <param name="docxFilePath">ścieżka do pliku docx, w jaki nastąpi konwersja</param>
        public void ConvertRtfFileToDocx(string rftFilePath, string docxFilePath)
        {
            OnlyForPlugins();
            GetLegislatorApiController().ConvertRtfFileToDocx(rftFilePath, docxFilePath);
        }

        /// <summary>
        /// Metoda zwraca dwucyfrowy symbol województwa, jakie zostało skonfigurowane w programie
        /// </summary>
        /// <returns></returns>
        public string GetVoivodeshipSymbol()
        {
            return GetLegislatorApiController().GetVoivodeshipSymbol();
        }
        /// <summary>
        /// Metoda pokazuje okno wypełnione informacjami dotyczącymi akt prawnych już istniejących w systemie
        /// na potrzeby zachowania standardów prawotwórczych
        /// </summary>
        /// <param name="ust">Obiekt typu Ustawa</param>
        /// <param name="art">Obiekt typu ArtRegulaminowy</param>
        /// <param name="similarLegalActs">Kolekcja obiektów typu SimilarActs_Result</param>
        /// <since>1.0.913.14</since>
        public void ShowSimilarLegalActsDialog(object ust, object art, object similarLegalActs)
        {
            GetLegislatorApiController().ShowSimilarLegalActsDialog(ust, art, similarLegalActs);
        }

        #region Other controller
        private bool RunFromLegislatorApp()
        {
            try
            {
                return Assembly.GetEntryAssembly().GetName().Name.StartsWith("VELVENEX.UI");
            }
            catch { }
            return false;
        }

        private enum ProgramResult
        {
            UpdateIsRecommended,
            UpdateIsNotRecommended,

            None,
            Exception,
            Valid
        }

        private bool IsValidLegislatorLicenseKey()
        {
            if (!RunFromLegislatorApp())
            {
                var programResult = GetIndefiniteKeyInfo(DateTime.Now);
                return programResult != ProgramResult.None &&
                        programResult != ProgramResult.Exception;
            }
            return GetLegislatorApiController().IsValidLegislatorLicenseKey();
        }
        private ProgramResult GetIndefiniteKeyInfo(DateTime updatePackageDate)
        {
            var path = Path.Combine(GetLegislatorApiController().GetLegislatorDir(), "Legislator.IndefiniteKeyVerifier.exe");
            if (File.Exists(path))
            {
                ProcessStartInfo startInfo =
                    new ProcessStartInfo(path,
                                         updatePackageDate.ToShortDateString())
                    { CreateNoWindow = true, UseShellExecute = true, WindowStyle = ProcessWindowStyle.Hidden };
                var proc = System.Diagnostics.Process.Start(startInfo);
                proc.WaitForExit();
                return (ProgramResult)proc.ExitCode;
            }
            else
            {
                return ProgramResult.None;
            }
        }

        private bool IsValidPremiumLicenseKey()
        {
            return GetLegislatorApiController().IsValidPremiumLicenseKey();
        }

        private string OnlyForPlugins()
        {
            bool isLegislatorPlugin = IsLegislatorPlugin();

            if (!isLegislatorPlugin)
            {
                throw new Exception("Ta metoda jest przeznaczona wyłącznie dla dodatków programu Legislator!");
            }

            string legislatorPath = Path.Combine(Application.StartupPath, LEGISLATOR_FILE_NAME);

            if (File.Exists(legislatorPath))
            {
                return legislatorPath;
            }
            string path = GetConfigFilePath();
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                XElement configFile = XElement.Load(path);
                if (configFile.Attribute("ApplicationPath") != null)
                {
                    legislatorPath = Path.Combine(configFile.Attribute("ApplicationPath").Value, LEGISLATOR_FILE_NAME);
                    if (File.Exists(legislatorPath))
                    {
                        return legislatorPath;
                    }
                }
            }
            return null;
        }

        private bool IsLegislatorPlugin()
        {
            return IsLegislatorPlugin(false);
        }
        private bool IsLegislatorPlugin(bool pluginOnly)
        {
            bool isPlugin = false;
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
            System.Diagnostics.StackFrame[] stackFrames = stackTrace.GetFrames();

            if (stackFrames != null && stackFrames.Length > 1)
            {
                System.Reflection.MethodBase frame = GetFrame(stackFrames);
                if (!pluginOnly &&
                        frame != null &&
                        frame.Module != null &&
                        frame.Module.Name.StartsWith("VELVENEX."))
                {
                    isPlugin = true;
                }
                else if (frame != null && frame.Module != null)
                {
                    if (PluginModulesNames.Contains(frame.Module.Name))
                    {
                        isPlugin = true;
                    }
                    else
                    {

                        var types = frame.Module.GetTypes();
                        foreach (var item in types)
                        {
                            if (item.GetInterface("IPluginLegislator") != null ||
                                item.GetInterface("IPluginLibraryLegislator") != null)
                            {
                                isPlugin = true;
                                PluginModulesNames.Add(frame.Module.Name);
                                break;
                            }
                        }
                    }
                }
            }

            return isPlugin;
        }
        private System.Reflection.MethodBase GetFrame(System.Diagnostics.StackFrame[] stack)
        {
            if (stack != null)
            {
                bool frame = true;
                for (int i = 0; i < stack.Length; i++)
                {
                    var method = stack[i].GetMethod();
                    if (!method.Name.StartsWith("IsLegislatorPlugin") &&
                        !method.Name.StartsWith("OnlyForPlugins"))
                    {
                        if (frame)
                        {
                            frame = false;
                        }
                        else
                        {
                            return method;
                        }
                    }
                }
            }
            return null;
        }
        private void SetConfigFileSettings()
        {
            SetConfigFileSettings(true);
        }
        private void SetConfigFileSettings(bool checkRegistration)
        {
            while (checkRegistration && !isRegistered)
            {
                if (!IsProton())
                {
                    break;
                }
                var result = ShowWarningQuestion("Aplikacja nie została poprawnie zarejestrowana! Wykonanie operacji nie jest możliwe. Czy chcesz ponowić rejestrację");
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    isRegistered = CopyConfigFile();
                }
                else
                {
                    break;
                }
            }
        }
        #endregion

        #region Methods
        private DialogResult ShowException(Exception ex)
        {
            return GetLegislatorApiController().ShowException(ex);
        }

        private DialogResult ShowWarningQuestion(string message)
        {
            return GetLegislatorApiController().ShowWarningQuestion(message);
        }
        #endregion


        public void Dispose() { }

        /// <summary>
        /// Convert a string json to an instance of T
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public T DeserializeObject<T>(string json)
        {
            return (T)Invoker.InvokeMethod(
                "Solmeren.Extensions.NuGet",
                "JsonExtensions",
                true,
                "DeserializeObject",
                new object[]
                {
                    json, typeof(T)
                });
        }

        /// <summary>
        /// Convert an object to a string json
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string SerializeObject(object value)
        {
            return (string)Invoker.InvokeMethod(
                "Solmeren.Extensions.NuGet",
                "JsonExtensions",
                true,
                "SerializeObject",
                new object[]
                {
                    value
                });
        }
        private ILegislatorApiController GetLegislatorApiController()
        {
            return Invoker.GetStaticPropertyValue<ILegislatorApiController>(LEGISLATOR_FILE_NAME, "LegislatorApiController", "Singleton");
        }
    }
}
