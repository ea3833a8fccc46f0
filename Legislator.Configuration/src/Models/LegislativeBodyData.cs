using CommonShared.Enumerations;
using Solmeren.Zipx.Package.Properties.MarkElements;
using System;
using System.Collections.Generic;
using System.Linq;
using Elements = VELVENEX.Configuration.ConfigFileElements;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// One legislative body of the configuration file (LegislativeBodies/LegislativeBody), read and
    /// written by VELVENEX.Configuration's LegislativeBodyData.
    /// </summary>
    public class LegislativeBodyData
    {
        public LegislativeBodyData()
            : this(null)
        {
        }

        /// <summary>
        /// Without an element (null) a new body is made, to be added to the configuration.
        /// </summary>
        public LegislativeBodyData(Elements.LegislativeBodyData data)
        {
            this.Data = data ?? new Elements.LegislativeBodyData();
        }

        public Elements.LegislativeBodyData Data { get; private set; }

        public string NameNominative { get { return Data.NameNominative; } set { Data.NameNominative = value; } }
        public string NameGenitive { get { return Data.NameGenitive; } set { Data.NameGenitive = value; } }
        public bool IsDefault { get { return Data.IsDefault; } set { Data.IsDefault = value; } }
        public bool IsBelongToUs { get { return Data.IsBelongToUs; } set { Data.IsBelongToUs = value; } }
        public string FootnoteText { get { return Data.FootnoteText; } set { Data.FootnoteText = value; } }
        public List<LegalActType> LegalActTypes { get { return Data.LegalActTypes; } set { Data.LegalActTypes = value; } }

        public LegalActType GetDefaultLegalActType()
        {
            return Data.GetDefaultLegalActType();
        }

        public MarkLegislativeBody AsMarkLegislativeBody()
        {
            return Data.AsMarkLegislativeBody();
        }

        public override string ToString()
        {
            return Data.ToString();
        }
    }

    /// <summary>
    /// The legislative bodies of a configuration, looked up by the rules of
    /// VELVENEX.Configuration's ConfigFile.
    /// </summary>
    public class LegislativeBodyDataCollection : List<LegislativeBodyData>
    {
        /// <summary>
        /// The body marked default, else one of ours with both name forms, else any body with both
        /// name forms; null when none qualifies.
        /// </summary>
        public LegislativeBodyData GetDefault()
        {
            var body = this.Where(x => x.IsDefault).FirstOrDefault();
            if (body.IsNull())
                body = this.Where(x => x.IsBelongToUs && x.NameGenitive.IsNotNullOrEmpty() && x.NameNominative.IsNotNullOrEmpty()).FirstOrDefault();
            if (body.IsNull())
                body = this.Where(x => x.NameGenitive.IsNotNullOrEmpty() && x.NameNominative.IsNotNullOrEmpty()).FirstOrDefault();
            return body;
        }

        /// <summary>
        /// Match on the nominative, ignoring case and surrounding spaces; a null name matches an
        /// empty one.
        /// </summary>
        public LegislativeBodyData GetByName(string nameNominative)
        {
            if (nameNominative.IsNull())
                nameNominative = string.Empty;

            return this.Where(x => x.NameNominative.IsNotNull() && x.NameNominative.ToLower().Trim() == nameNominative.ToLower().Trim()).FirstOrDefault();
        }

        /// <summary>
        /// Exact match on the nominative of the mark's body.
        /// </summary>
        public LegislativeBodyData GetByMark(MarkLegislativeBody markBody)
        {
            if (markBody.IsNull())
                return null;

            return this.Where(x => x.NameNominative == markBody.Nominative).FirstOrDefault();
        }
    }
}
