/*
 * Tags any code element with one OfficialJournalType value held in Type, which stays reassignable
 * after construction.
 */
using System;
using Solmeren.Common.Enumerations;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class JournalTypeAttribute : Attribute
    {
        public OfficialJournalType Type { get; set; }

        public JournalTypeAttribute(OfficialJournalType type)
        {
            Type = type;
        }
    }
}
