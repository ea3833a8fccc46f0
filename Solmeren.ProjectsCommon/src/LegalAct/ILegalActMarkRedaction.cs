/*
 * Declares a read-only view of a legal act's edition data: type, date, number, issuing body in
 * genitive and nominative, short and full title, position and publication flag.
 */
using System;

using Solmeren.Common.Enumerations.LegalAct;

namespace Solmeren.ProjectsCommon.LegalAct
{
    /// <summary>
    /// Interfejs odwzorowujący okładkowe zakładki edycji.
    /// </summary>
    public interface ILegalActMarkRedaction
    {
        LegalActType Type { get; }
        DateTime Date { get; }
        string Number { get; }
        string LegislativeBodyGenetive { get; }
        string LegislativeBodyNominative { get; }
        string Title { get; }
        string FullTitle { get; }
        int Position { get; }
        bool IsPublished { get; }
    }
}
