using System;
using VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.WPFProject;
using System.Xml.Linq;
using System.ComponentModel;

namespace VELVENEX.Editor.Import.Budget.Documents
{
    /// <summary>
    ///   <para> Reprezentuje klase typu nadrzędnego Jednostki planistycznej - Polki </para>
    /// </summary>
    public abstract class UnitBase
    {
        public UnitBase() { }

        /// <summary>
        ///   <para> Nazwa JST </para>
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///   <para> Symbol JST </para>
        /// </summary>        
        /// <remarks>
        /// zgodny z numerologią WPF
        /// </remarks>
        public string Symbol { get; set; }

        /// <summary>
        ///   <para> Typ / Rodzaj JST </para>
        /// </summary>
        /// <remarks>
        ///   <para> Have: Ministerstwo, Wojewoda, JednostkaSamorządowa</para>
        /// </remarks>
        public UnitType Type { get; set; }

        /// <summary>
        ///   <para> REGON JST </para>
        /// </summary>
        public string Regon { get; set; }        

        /// <summary>
        ///   <para> Symbol JST w systemie WK </para>
        /// </summary>
        public string WK { get; set; }
                
        /// <summary>
        ///   <para> Symbol JST w systemie PKWeb </para>
        /// </summary>
        public string PK { get; set; }
                
        /// <summary>
        ///   <para> Symbol JST w systemie GSF </para>
        /// </summary>
        public string GK { get; set; }
                
        /// <summary>
        ///   <para> Symbol JST w systemie GRANTY </para>
        /// </summary>
        public string GT { get; set; }
                
        /// <summary>
        ///   <para> Symbol JST w systemie PROOF </para>
        /// </summary>
        public string PT { get; set; }

        /// <summary>
        ///   <para> Kod MSWiA </para>
        /// </summary>
        public string MSWIA { get; set; }

        /// <summary>
        ///   <para> Wczytuje poszczeólne atrybuty Jednostki ze struktury elementu pliku USBORG.xml 
        ///   z danymi z pakietu sprawozdań </para>
        /// </summary>
        /// <param name="element"> Element struktury XML z danymi Jednostki </param>
        /// <seealso cref="XElement"/>
        public virtual void LoadXML(XElement element)
        {
            // Each property is set only when its element exists, so missing elements leave earlier
            // values untouched.
            if (element.Element("Nazwa") != null) Name = element.Element("Nazwa").Value;
            if (element.Element("Symbol") != null) Symbol = element.Element("Symbol").Value;
            if (element.Element("Regon") != null) Regon = element.Element("Regon").Value;
            if (element.Element("WK") != null) WK = element.Element("WK").Value;
            if (element.Element("PK") != null) PK = element.Element("PK").Value;
            if (element.Element("GK") != null) GK = element.Element("GK").Value;
            if (element.Element("GT") != null) GT = element.Element("GT").Value;
            if (element.Element("PT") != null) PT = element.Element("PT").Value;
            if (element.Element("KodMSWiA") != null) MSWIA = element.Element("KodMSWiA").Value;

            // typ jednostki porównywany bez względu na wielkość znaków
            if (element.Element("Typ") != null)
            {
                // If no category matches, Type keeps its previous value, which is the enum default
                // on a new instance.
                string type = element.Element("Typ").Value.ToLower();
                foreach (UnitType unitType in EnumExtensions.GetEnumValues<UnitType>())
                {
                    if (unitType.GetCategory().ToLower() == type)
                    {
                        Type = unitType;
                        break;
                    }
                }
            }
        }
    }
}
