/*
 * Holds two small legal-act models. AmendmentLegalActInfo is a plain holder for an act's type,
 * legislative body, number, date and title. LegalActTypeInfo wraps a single LegalActType value so
 * it can be shown through its description text. GetList builds one wrapper per enum value, which
 * fits list controls that show each entry by calling ToString.
 */
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using CommonShared.Extensions;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;

namespace VELVENEX.Editor.ZALNOLIO.Common
{
    public class AmendmentLegalActInfo
    {
        #region public LegalActType Type { get; set; }
        public LegalActType Type
        {
            get;
            set;
        }
        #endregion

        #region public MarkLegislativeBody LegislativeBody { get; set; }
        public MarkLegislativeBody LegislativeBody
        {
            get;
            set;
        }
        #endregion

        #region public string Number { get; set; }
        public string Number
        {
            get;
            set;
        }
        #endregion

        #region public DateTime Date { get; set; }
        public DateTime Date
        {
            get;
            set;
        }
        #endregion

        #region public string Title { get; set; }
        public string Title
        {
            get;
            set;
        }
        #endregion

        #region Constructors
        public AmendmentLegalActInfo()
        {
        }
        #endregion
    }

    public class LegalActTypeInfo
    {
        #region public static List<LegalActTypeInfo> GetList()
        public static List<LegalActTypeInfo> GetList()
        {
            List<LegalActTypeInfo> list = new List<LegalActTypeInfo>();
            // Sorting uses the description string rather than the enum's numeric order, so the
            // list order follows the text users see.
            var enums = Enum.GetValues(typeof(LegalActType)).Cast<LegalActType>().OrderBy(xe => xe.GetDescription());

            if (enums.IsNotNull())
            {
                foreach (var type in enums)
                {
                    list.Add(new LegalActTypeInfo()
                    {
                        Type = type,
                    });
                }
            }

            return list;
        }
        #endregion

        #region public LegalActType Type { get; set; }
        /// <summary>
        /// Description and ToString are derived from this value, so it is the only state a wrapper
        /// carries.
        /// </summary>
        public LegalActType Type
        {
            get;
            set;
        }
        #endregion

        #region public string Description { get; }
        public string Description
        {
            get
            {
                // Computed on each read rather than stored, so changing Type changes both
                // Description and the ToString result at once.
                return Type.GetDescription();
            }
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            return Description;
        }
        #endregion
    }
}
