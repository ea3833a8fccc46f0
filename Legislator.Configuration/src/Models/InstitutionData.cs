using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Elements = VELVENEX.Configuration.ConfigFileElements;
using VelvenexConfigFile = VELVENEX.Configuration.ConfigFile;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// One institution of the configuration file (Institutions/Institution), read and written by
    /// VELVENEX.Configuration's InstitutionData; UpeId is kept as a further attribute of the same
    /// element.
    /// </summary>
    public class InstitutionData
    {
        private const string UPE_ID = "UpeId";

        public InstitutionData()
            : this(null)
        {
        }

        public InstitutionData(Elements.InstitutionData data)
        {
            this.Data = data ?? new Elements.InstitutionData();
        }

        public Elements.InstitutionData Data { get; private set; }

        public int InstitutionId { get { return Data.InstitutionId; } set { Data.InstitutionId = value; } }
        public string InstitutionName { get { return Data.InstitutionName; } set { Data.InstitutionName = value; } }
        public string NameGenitive { get { return Data.NameGenitive; } set { Data.NameGenitive = value; } }
        public string TaxId { get { return Data.TaxId; } set { Data.TaxId = value; } }
        public string Regon { get { return Data.Regon; } set { Data.Regon = value; } }
        public string Email { get { return Data.Email; } set { Data.Email = value; } }
        public bool IsMain { get { return Data.IsMain; } set { Data.IsMain = value; } }

        /// <summary>
        /// Id of the institution in the office mailbox (UPE); 0 when it has none.
        /// </summary>
        public int UpeId { get; set; }

        private XElement GetElement(XElement root)
        {
            XElement institutions = ConfigFile.GetElement(root, Elements.InstitutionData.NAMES);
            if (institutions.IsNull()) return null;

            return institutions.Elements().Where(x => x.Attribute("ID").Value() == InstitutionId.ToString()).FirstOrDefault();
        }

        internal void LoadExtras(XElement root)
        {
            UpeId = GetElement(root).IsNotNull() ? GetElement(root).Attribute(UPE_ID).Value("0").ToInt() : 0;
        }

        internal void SaveExtras(XElement root)
        {
            XElement element = GetElement(root);
            if (element.IsNotNull())
                VelvenexConfigFile.AddConfigurationElementAttribute(element, UPE_ID, UpeId);
        }
    }

    public class InstitutionDataCollection : List<InstitutionData>
    {
        /// <summary>
        /// The institution marked main, else the first one; null when there is none.
        /// </summary>
        public InstitutionData GetDefault()
        {
            return this.Where(x => x.IsMain).FirstOrDefault() ?? this.FirstOrDefault();
        }
    }
}
