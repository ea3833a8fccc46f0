using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class AmendmentAttribute : Attribute
    {
        public string Name { get; set; }
        public string PluralName { get; set; }
        public string GenitiveName { get; set; }
        public string AblativeName { get; set; }
        public string VerbName { get; set; }
        public string BindingFrom { get; set; }
        public string MultipleFootnotesText { get; set; }
        // How the act names itself ("this act"), as VELVENEX.Editor.ZALNOLIO's GroupAndSort words an amendment
        // pointing at its own attachment.
        public string This { get; set; }

        public AmendmentAttribute()
        {
        }

        public AmendmentAttribute(string name)
        {
            Name = name;
        }
    }
}
