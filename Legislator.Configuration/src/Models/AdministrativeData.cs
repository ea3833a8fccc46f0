using CommonShared.Enumerations;
using Solmeren.Security;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using Elements = VELVENEX.Configuration.ConfigFileElements;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Administrative part of the configuration file (element Administrative), read and written by
    /// VELVENEX.Configuration's AdministrativeData. Its child elements DefaultDirectory,
    /// AdminPassword, SimpleSigning and DbLog are given as parts of their own.
    /// </summary>
    public class AdministrativeData
    {
        private const string SECURE_EDITING_OF_TEMPLATES = "SecureEditingOfTemplates";
        private const string DONT_APPLY_MARK_CHANGES = "DontApplyMarkChangesInNewFilesBasedOnTemplate";
        private const string DO_NOT_SHOW_PADES_IN_PDF = "DoNotShowPadesInPdf";

        public AdministrativeData(Elements.AdministrativeData data)
        {
            this.Data = data;
            this.DefaultDirectory = new DefaultDirectoryData(this);
            this.AdminPassword = new AdminPasswordData(this);
            this.DbLog = new DbLogData(this);
            this.simpleSigning = new SimpleSigningData(this);
        }

        public Elements.AdministrativeData Data { get; private set; }

        /// <summary>
        /// Folder offered first by the open and save dialogs.
        /// </summary>
        public DefaultDirectoryData DefaultDirectory { get; private set; }

        /// <summary>
        /// Password guarding the administrative settings and the templates (kept encrypted in the file).
        /// </summary>
        public AdminPasswordData AdminPassword { get; private set; }

        public DbLogData DbLog { get; private set; }

        private SimpleSigningData simpleSigning;

        /// <summary>
        /// Setting it takes over the simple signing settings of another configuration.
        /// </summary>
        public SimpleSigningData SimpleSigning
        {
            get { return simpleSigning; }
            set { value.CopyTo(simpleSigning); }
        }

        public bool SignInSeparatedProcessx86 { get { return Data.SignInSeparatedProcessx86; } set { Data.SignInSeparatedProcessx86 = value; } }

        /// <summary>
        /// The file keeps the opposite flag (DoNotUpdateInstitutionOnStartup).
        /// </summary>
        public bool UpdateInstitutionOnStartup
        {
            get { return !Data.DoNotUpdateInstitutionOnStartup; }
            set { Data.DoNotUpdateInstitutionOnStartup = !value; }
        }

        /// <summary>
        /// Saving a document as a template asks for the administrator's password.
        /// </summary>
        public bool SecureEditingOfTemplates { get; set; }

        public bool DontApplyMarkChangesInNewFilesBasedOnTemplate { get; set; }

        /// <summary>
        /// The simple (XAdES) signing settings the package signer reads.
        /// </summary>
        public ISigningDataSettings GetSigningDataSettings()
        {
            return Data;
        }

        internal void LoadExtras(XElement root)
        {
            XElement element = ConfigFile.GetElement(root, Elements.AdministrativeData.NAME);

            SecureEditingOfTemplates = element.IsNotNull() && element.Attribute(SECURE_EDITING_OF_TEMPLATES).Value("False").ToBoolean();
            DontApplyMarkChangesInNewFilesBasedOnTemplate = element.IsNotNull() && element.Attribute(DONT_APPLY_MARK_CHANGES).Value("False").ToBoolean();
            simpleSigning.DoNotShowPadesInPdf = element.GetChildElement("SimpleSigning").IsNotNull() && element.GetChildElement("SimpleSigning").Attribute(DO_NOT_SHOW_PADES_IN_PDF).Value("False").ToBoolean();
        }

        internal void SaveExtras(XElement root)
        {
            XElement element = ConfigFile.GetElement(root, Elements.AdministrativeData.NAME);
            if (element.IsNull()) return;

            VelvenexConfigFile.AddConfigurationElementAttribute(element, SECURE_EDITING_OF_TEMPLATES, SecureEditingOfTemplates);
            VelvenexConfigFile.AddConfigurationElementAttribute(element, DONT_APPLY_MARK_CHANGES, DontApplyMarkChangesInNewFilesBasedOnTemplate);
            if (element.GetChildElement("SimpleSigning").IsNotNull())
                VelvenexConfigFile.AddConfigurationElementAttribute(element.GetChildElement("SimpleSigning"), DO_NOT_SHOW_PADES_IN_PDF, simpleSigning.DoNotShowPadesInPdf);
        }
    }

    /// <summary>
    /// Element DefaultDirectory of the administrative settings: the folder and its
    /// CreateSubFolders attribute.
    /// </summary>
    public class DefaultDirectoryData
    {
        private readonly AdministrativeData owner;

        internal DefaultDirectoryData(AdministrativeData owner)
        {
            this.owner = owner;
        }

        public string Value { get { return owner.Data.DefaultDirectory; } set { owner.Data.DefaultDirectory = value; } }

        /// <summary>
        /// Documents go to subfolders named yyyyMM.
        /// </summary>
        public bool CreateSubFolders { get { return owner.Data.CreateSubFolders; } set { owner.Data.CreateSubFolders = value; } }
    }

    /// <summary>
    /// Element AdminPassword of the administrative settings; Value is the password as typed.
    /// </summary>
    public class AdminPasswordData
    {
        private readonly AdministrativeData owner;

        internal AdminPasswordData(AdministrativeData owner)
        {
            this.owner = owner;
        }

        public string Value { get { return owner.Data.AdminPassword; } set { owner.Data.AdminPassword = value; } }
    }

    /// <summary>
    /// Element DbLog of the administrative settings: logging of starts, stops and errors to a database.
    /// </summary>
    public class DbLogData
    {
        private readonly AdministrativeData owner;

        internal DbLogData(AdministrativeData owner)
        {
            this.owner = owner;
        }

        public bool DbLogEnabled { get { return owner.Data.DbLogEnabled; } set { owner.Data.DbLogEnabled = value; } }
    }

    /// <summary>
    /// Element SimpleSigning of the administrative settings.
    /// </summary>
    public class SimpleSigningData
    {
        private readonly AdministrativeData owner;

        internal SimpleSigningData(AdministrativeData owner)
        {
            this.owner = owner;
        }

        public bool UseSimpleSigning { get { return owner.Data.UseSimpleSigning; } set { owner.Data.UseSimpleSigning = value; } }
        public string SimpleSigningCertificate { get { return owner.Data.SimpleSigningCertificate; } set { owner.Data.SimpleSigningCertificate = value; } }
        public bool UseDocumentDateAsSigningDate { get { return owner.Data.UseDocumentDateAsSigningDate; } set { owner.Data.UseDocumentDateAsSigningDate = value; } }
        public bool AppendPadesToPDF { get { return owner.Data.AppendPadesToPDF; } set { owner.Data.AppendPadesToPDF = value; } }

        /// <summary>
        /// The PAdES signature appended to a PDF is left without a visible mark on its pages.
        /// </summary>
        public bool DoNotShowPadesInPdf { get; set; }

        internal void CopyTo(SimpleSigningData target)
        {
            Elements.AdministrativeData source = owner.Data, data = target.owner.Data;

            data.UseSimpleSigning = source.UseSimpleSigning;
            data.SimpleSigningAttachments = source.SimpleSigningAttachments;
            data.SimpleSigningAutoStatus = source.SimpleSigningAutoStatus;
            data.SimpleSigningCertificate = source.SimpleSigningCertificate;
            data.SimpleSigningCommitmentType = source.SimpleSigningCommitmentType;
            data.SimpleSigningHashType = source.SimpleSigningHashType;
            data.SimpleSigningPreviewWindow = source.SimpleSigningPreviewWindow;
            data.SimpleSigningTransformType = source.SimpleSigningTransformType;
            data.SimpleSigningXadesType = source.SimpleSigningXadesType;
            data.SimpleSigningCloseAfterSign = source.SimpleSigningCloseAfterSign;
            data.SimpleSigningSignNextDocument = source.SimpleSigningSignNextDocument;
            data.UseDocumentDateAsSigningDate = source.UseDocumentDateAsSigningDate;
            data.AppendPadesToPDF = source.AppendPadesToPDF;
            data.SimpleSigningUseCurrentDate = source.SimpleSigningUseCurrentDate;
            data.SimpleSigningTypesThatNotRequiredNumber = new List<LegalActType>(source.SimpleSigningTypesThatNotRequiredNumber);
            target.DoNotShowPadesInPdf = DoNotShowPadesInPdf;
        }
    }
}
