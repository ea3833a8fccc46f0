/*
 * Pairs a legislative body's name in the nominative and genitive cases; both are required. The
 * genitive is checked first, so a body missing both reports the genitive error. ToString returns
 * the nominative form.
 */
using System;

namespace Solmeren.OfficeMailbox.Providers.LegalActs.Helpers
{
    public class LegislativeBody
    {
        public string NameInNominative { get; private set; }
        public string NameInGenetive { get; private set; }

        public LegislativeBody(string nameInNominative, string nameInGenetive)
        {
            if (string.IsNullOrEmpty(nameInGenetive))
            {
                throw new Exception("Nazwa w dopełniaczu nie może być pusta!");
            }
            if (string.IsNullOrEmpty(nameInNominative))
            {
                throw new Exception("Nazwa w mainowniku nie może być pusta!");
            }

            this.NameInNominative = nameInNominative;
            this.NameInGenetive = nameInGenetive;
        }

        public override string ToString()
        {
            return this.NameInNominative;
        }
    }
}
