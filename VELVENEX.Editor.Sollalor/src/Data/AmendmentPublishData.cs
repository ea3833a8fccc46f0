/*
 * Holds the date, amendment type, files and identifier of one legal act amendment being prepared
 * for publishing, and builds a Polish display label from the date. The one-argument constructor
 * assigns a fresh random Guid. The three-argument constructor chains to it first, then overwrites
 * that Guid with the one passed in and marks the item read-only whenever that Guid is not empty.
 */
using DALDADOR.Common;
using VELVENEX.Editor.Services;
using Legislator.Configuration;
using Legislator.DependencyInjection;
using Legislator.Forms;
using System;
using System.Collections.Generic;
using Solmeren.Common.Interfeces;
using Solmeren.Common.Extensions;

namespace VELVENEX.Editor.Sollalor.Data
{
    class AmendmentPublishData
    {
        internal bool IsReadOnly { get; private set; } = false;
        internal DateTime Date { get; set; }
        internal LegalActAmendmentType Type { get; private set; }
        internal IEnumerable<PublishFile> Files { get; set; }

        public string DisplayName
        {
            get
            {
                // DateTime.MinValue is the default of an unset DateTime, so a newly built object
                // shows the "no date entered" text until Date is assigned.
                if (Date != DateTime.MinValue)
                {
                    return $"Zmiana z dnia {Date.ToShortDateStringPL()}";
                }
                else
                {
                    return "Nie wprowadzono daty!";
                }
            }
        }

        public Guid Id { get; private set; }
        internal AmendmentPublishData(LegalActAmendmentType type)
        {
            this.Type = type;
            this.Id = Guid.NewGuid();
        }

        internal AmendmentPublishData(LegalActAmendmentType type,Guid guid, DateTime date) : this(type)
        {
            // An empty Guid keeps the object editable, and the next line still replaces the
            // generated Guid with Guid.Empty.
            IsReadOnly = guid != Guid.Empty;
            Id = guid;
            Date = date;
        }
    }
}
