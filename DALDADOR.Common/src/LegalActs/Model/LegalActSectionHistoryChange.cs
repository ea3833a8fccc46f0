/*
 * Turns one recorded history change into display text when it is constructed. SectionName is the
 * description of the matching section enum value, parsed ignoring case, or empty when the section
 * text does not parse. ChangeTypeName and ChangeName classify the change by which of the old and
 * new values are empty.
 */
namespace DALDADOR.Common.LegalActs.Model
{
    using Solmeren.Common.Attributes;
    using System;

    public class LegalActSectionHistoryChange
    {
        public string Section { get; private set; }
        public string Property { get; private set; }
        public string OldValue { get; private set; }
        public string NewValue { get; private set; }
        public string SectionName { get; private set; }
        public string ChangeName { get; private set; }
        public string ChangeTypeName { get; private set; }

        public LegalActSectionHistoryChange(string section, string property, string oldValue, string newValue)
        {
            Section = section;
            Property = property;
            OldValue = oldValue;
            NewValue = newValue;

            // These run after the four values are stored, since each one reads them.
            SectionName = SetSectionName();
            ChangeTypeName = SetChangeType();
            ChangeName = SetChangeName();
        }

        private string SetSectionName() 
        {
            try
            {
                var section = (LegalActSection)Enum.Parse(typeof(LegalActSection), Section, true);

                return section.GetDescription();
            }
            catch
            {
            }

            return string.Empty;
        }

        private string SetChangeName() 
        {
            // Example: old empty and new "X" give type "dodano" and name "X"; old "A" and new "B"
            // give "zmieniono" and "'A' na 'B'"; both empty give "inne" and an empty name.
            if (String.IsNullOrEmpty(OldValue) && !String.IsNullOrEmpty(NewValue))
            {
                return NewValue;
            }

            if (!String.IsNullOrEmpty(OldValue) && String.IsNullOrEmpty(NewValue))
            {
                return OldValue;
            }
            
            if (!String.IsNullOrEmpty(OldValue) && !String.IsNullOrEmpty(NewValue))
            {
                return String.Format("'{0}' na '{1}'", OldValue, NewValue);
            }

            return string.Empty;
        }

        private string SetChangeType() 
        {
            if (String.IsNullOrEmpty(OldValue) && !String.IsNullOrEmpty(NewValue))
            {
                return "dodano";
            }

            if (!String.IsNullOrEmpty(OldValue) && String.IsNullOrEmpty(NewValue))
            {
                return "usunięto";
            }

            if (!String.IsNullOrEmpty(OldValue) && !String.IsNullOrEmpty(NewValue))
            {
                return "zmieniono";
            }

            return "inne";
        }
    }
}
