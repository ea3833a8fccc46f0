using System;
using System.ComponentModel;

namespace VELVENEX.Editor.Services.UPE.MigrationService
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://publisher.example/ejournal/journal/")]
    public class LegalActMark : INotifyPropertyChanged
    {
    
        private string institutionNameField;
        private string titleField;
        private DateTime actDateField;
        private DateTime publicationDateField;
        private string serverPathField;
        private string actPublicationAddressField;
        private int publishYearField;
        private int positionNumberField;
        private int journalNumberField;
        private string legalActTypeField;
        private OfficialJournal officeJournalField;
        private string symbolField;
        private string legislativeBodyNominativeField;
        private string detailsUrlField;
        

        [System.Xml.Serialization.XmlElement(Order = 0)]
        public string InstitutionName
        {
            get
            {
                return this.institutionNameField;
            }
            set
            {
                this.institutionNameField = value;
                this.RaisePropertyChanged("InstitutionName");
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public string Title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
                this.RaisePropertyChanged("Title");
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 2)]
        public DateTime ActDate
        {
            get
            {
                return this.actDateField;
            }
            set
            {
                this.actDateField = value;
                this.RaisePropertyChanged("ActDate");
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 3)]
        public DateTime PublicationDate
        {
            get
            {
                return this.publicationDateField;
            }
            set
            {
                this.publicationDateField = value;
                this.RaisePropertyChanged("PublicationDate");
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 4)]
        public string ServerPath
        {
            get
            {
                return this.serverPathField;
            }
            set
            {
                this.serverPathField = value;
                this.RaisePropertyChanged("ServerPath");
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 5)]
        public string ActPublicationAddress
        {
            get
            {
                return this.actPublicationAddressField;
            }
            set
            {
                this.actPublicationAddressField = value;
                this.RaisePropertyChanged("ActPublicationAddress");
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 6)]
        public int PublishYear
        {
            get
            {
                return this.publishYearField;
            }
            set
            {
                this.publishYearField = value;
                this.RaisePropertyChanged("PublishYear");
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 7)]
        public int PositionNumber
        {
            get
            {
                return this.positionNumberField;
            }
            set
            {
                this.positionNumberField = value;
                this.RaisePropertyChanged("PositionNumber");
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 8)]
        public int JournalNumber
        {
            get
            {
                return this.journalNumberField;
            }
            set
            {
                this.journalNumberField = value;
                this.RaisePropertyChanged("JournalNumber");
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 9)]
        public string LegalActType
        {
            get
            {
                return this.legalActTypeField;
            }
            set
            {
                this.legalActTypeField = value;
                this.RaisePropertyChanged("LegalActType");
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 10)]
        public OfficialJournal OfficeJournal
        {
            get
            {
                return this.officeJournalField;
            }
            set
            {
                this.officeJournalField = value;
                this.RaisePropertyChanged("OfficeJournal");
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 11)]
        public string Symbol
        {
            get
            {
                return this.symbolField;
            }
            set
            {
                this.symbolField = value;
                this.RaisePropertyChanged("Symbol");
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 12)]
        public string LegislativeBodyNominative
        {
            get
            {
                return this.legislativeBodyNominativeField;
            }
            set
            {
                this.legislativeBodyNominativeField = value;
                this.RaisePropertyChanged("LegislativeBodyNominative");
            }
        }

        [System.Xml.Serialization.XmlElement(Order = 13)]
        public string DetailsUrl
        {
            get
            {
                return this.detailsUrlField;
            }
            set
            {
                this.detailsUrlField = value;
                this.RaisePropertyChanged("DetailsUrl");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged == null)
                return;
            propertyChanged((object)this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
