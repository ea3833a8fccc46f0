/*
 * Builds display text for legal acts: the publication reference of an act and a list of its
 * decision-type relations. Both text methods go through GetPublicationString, which looks up the
 * journal by the publication symbol and formats its category, year and position.
 */
using System;
using System.Linq;
using Solmeren.Common.Enumerations;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using CommonShared.Models.Spartakus;

namespace VELVENEX.Editor.Core
{
    public static class SpartakusExtensions
    {
        /// <summary>
        /// Returns an empty string when the act has no publication, so callers can concatenate the
        /// result without a null check.
        /// </summary>
        public static string GetPublicationText(this LegalAct legalAct)
        {
            string publication = string.Empty;
            if (legalAct.Publication.IsNotNull())
            {
                return GetPublicationString(legalAct.Publication);
            }
            return publication;
        }

        public static string GetDecisionRelationText(this LegalAct legalAct)
        {
            string relationText = string.Empty;
            var decisionIds = GetDecisionRelation(legalAct);
            if (decisionIds.IsNotNull())
            {
                foreach (Relation relationItem in decisionIds)
                {
                    if (relationItem.LegalActMark.IsNotNull() && relationItem.Publication.IsNotNull())
                    {
                        // Each entry ends with a space, so a non-empty result has a trailing
                        // space.
                        relationText += relationItem.LegalActMark.Number + " " + GetPublicationString(relationItem.Publication) + " ";
                    }
                }
            }
            return relationText;
        }

        /// <summary>
        /// Keeps relations whose mark type is DeKit or DeRep; the filter is lazy and runs on
        /// enumeration, and null is returned when Relations is null.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Relation> GetDecisionRelation(this LegalAct legalAct)
        {
            return legalAct.Relations.IsNotNull() ? legalAct.Relations.Where(x => x.LegalActMark.IsNotNull() && (x.LegalActMark.Type == LegalActType.DeKit || x.LegalActMark.Type == LegalActType.DeRep)) : null;
        }

        public static string GetPublicationString(this Publication p)
        {
            OfficialJournal oj = OfficialJournalInfo.FindBySymbol(p.Symbol);
            return oj.GetCategory() + "z " + p.Year + "r. poz. " + p.Position;
        }
    }
}
