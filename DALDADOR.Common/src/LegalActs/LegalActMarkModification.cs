/*
 * Records one change to a legal-act mark: the optional section, the changed property, and its old
 * and new values. The constructor rejects an empty property name. It also rejects a change where
 * both old and new values are empty, so every instance carries at least one value.
 */
namespace DALDADOR.Common.LegalActs
{
	using System;

    public class LegalActMarkModification
    {
        public LegalActSection? Section { get; private set; }
        public string Property { get; private set; }
        public string OldValue { get; private set; }
        public string NewValue { get; private set; }

        public LegalActMarkModification(LegalActSection? section, string property, string oldValue, string newValue)
        {
            Section = section;

            if(String.IsNullOrEmpty(property)){   
                throw new ValidationException("Nie podano nazwy zmiennej!");
            }
            if (String.IsNullOrEmpty(oldValue) && String.IsNullOrEmpty(newValue))
            {
                throw new ValidationException("Coś musiało się zmienić!");
            }

            Property = property;
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
}
