/*
 * Attaches name strings to any code element; AllowMultiple is true, so one target may carry
 * several.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All,AllowMultiple =true)]
    public class JournalLinkAttribute : Attribute
    {
        public string Name { get; set; }

        public JournalLinkAttribute(string name)
        {
            Name = name;
        }
    }
}
