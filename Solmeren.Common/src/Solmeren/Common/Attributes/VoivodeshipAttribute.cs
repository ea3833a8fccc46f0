/*
 * Attribute tagging any code element with a Voivodeship value passed to the constructor, plus an
 * optional DatabaseName.
 */
using System;
using Solmeren.Common.Enumerations;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class VoivodeshipAttribute : Attribute
    {
        public Voivodeship Voivodeship { get; private set; }

        /// <summary>
        /// The constructor does not take this value, so it has a public setter; set it as a named
        /// argument where the attribute is applied, otherwise it stays null.
        /// </summary>
        public string DatabaseName { get; set; }

        public VoivodeshipAttribute(Voivodeship voivodeship)
        {
            Voivodeship = voivodeship;
        }
    }
}
