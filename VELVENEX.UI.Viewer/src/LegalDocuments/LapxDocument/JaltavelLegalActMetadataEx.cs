/*
 * Builds legal act metadata from a Zipx package. The public constructor loads a ZipxConfiguration
 * from the package and copies the mark's date, frozen and signed flags, number, status, title and
 * type forms into privately set properties. Each legislative body in the full title becomes an
 * author, and only the first is flagged default. If the IsNotNull check fails, every string stays
 * null, the date keeps its default and no authors are added.
 */
using System;
using System.Collections.Generic;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using VELVENEX.Editor.Plugins.Core.API;
using IRClLegalActMetadata = VELVENEX.Editor.Jaltavel.DocBuilder.Common.IJaltavelLegalActMetadata;

namespace VELVENEX.UI.Viewer.LegalDocuments.LapxDocument
{
	// Класс дополняет JaltavelLegalActMetadata полями, возвращающие авторов акта
    internal class JaltavelLegalActMetadataEx : IRClLegalActMetadata, ILegalActMetadata, ILegalActMetadataEx
    {
        List<ILegalActAuthor> authors;

        public IEnumerable<ILegalActAuthor> Authors {
            get {return authors;}
        }

        public DateTime Date { get; private set; }

		public bool IsFrozen { get; private set; }

		public bool IsSigned { get; private set; }

		public string Number { get; private set; }

		public string Status { get; private set; }

		public string Title { get; private set; }

		public string Type { get; private set; }

		public string TypeText { get; private set; }

        public string TypeGenetive { get; private set; }

        /// <summary>
        /// Chained by the public constructor, so the author list exists even when no package is
        /// read, and Authors then yields an empty sequence instead of null.
        /// </summary>
        private JaltavelLegalActMetadataEx()
        {
            this.authors = new List<ILegalActAuthor>();
        }

	    public JaltavelLegalActMetadataEx(IZipxFile zipx)
		    :this()
	    {
            if (zipx.IsNotNull())
            {
                var config = new ZipxConfiguration();
                config.LoadFromZipx(zipx);

                Date = config.Mark.FullTitle.Date;
                IsFrozen = config.Mark.IsFrozen;
                IsSigned = config.Mark.IsSigned;
                // Any exception while reading the default number leaves Number as an empty string
                // instead of aborting construction, so the rest of the metadata still loads.
                try
                {
                    Number = config.Mark.FullTitle.Numbers.Default.Number;
                }
                catch
                {
                    Number = string.Empty;
                }
                Status = config.Mark.Status.GetCategory();
                Title = config.Mark.FullTitle.Title;
                Type = config.Mark.FullTitle.Type.ToString();
                TypeText = config.Mark.FullTitle.Type.GetDescription();
                TypeGenetive = config.Mark.FullTitle.Type.GetAmendmentGenitiveName();
                // For bodies A, B, C in order, A gets IsDefault true, then the flag drops to
                // false, so B and C get false.
                bool isDefault = true;
                foreach (var legilsativeBody in config.Mark.FullTitle.LegislativeBodies)
                {
                    authors.Add(new LegalActAuthor
                                {
                                    NameNominative = legilsativeBody.Nominative,
                                    NameGenetive = legilsativeBody.Genetive,
                                    IsDefault = isDefault
                                });
                    if (isDefault) isDefault = false;
                }
            }
		   
	    }
    }
}
