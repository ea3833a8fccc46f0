using System;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.Extensions;

namespace VELVENEX.Editor.ZALNOLIO.Documents
{
    /// <summary>
    /// One level in the chain of units leading to the amended element; Parent points toward the
    /// root and is null at the top.
    /// </summary>
    class ConsolidationChangeItemInfo
    {
        /// <summary>
        /// Typ jednoski zmienianego dokumentu
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Numer jednostki
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// Element zmieniany
        /// </summary>
        public XElement Element { get; set; }       

        /// <summary>
        /// Jednostka redakcyjna
        /// </summary>
        public RedactionalUnit Unit
        {
            get
            {
                // An empty or null name maps to NotDefined instead of being parsed.
                if (this.Name.IsNotNullOrEmpty())
                    return this.Name.GetRedactionalUnit();
                else
                    return RedactionalUnit.NotDefined;
            }
        }
        
        /// <summary>
        /// Element rodzica
        /// </summary>
        public ConsolidationChangeItemInfo Parent { get; set; }
    }
}
