/*
 * Legislative body name in nominative and genitive forms, with null-ignoring aliases and a
 * ToString that prefers the genitive.
 */
namespace VELVENEX.Editor.Plugins.Core.API
{
    public class LegislativeBodyInfo
    {
        public string NameNominative { get; set; }

        public string NameGenitive { get; set; }

        public string Nominative
        {
            get
            {
                return NameNominative;
            }
            // Null is ignored: after NameNominative = "A", setting Nominative = null leaves "A".
            set
            {
                if (value != null)
                {
                    NameNominative = value;
                }
            }
        }

        public string Genetive
        {
            get
            {
                return NameGenitive;
            }
            // Same rule as Nominative; only the NameGenitive property itself can be set to null.
            set
            {
                if (value != null)
                {
                    NameGenitive = value;
                }
            }
        }

        public override string ToString()
        {
            if (NameGenitive != null)
            {
                return NameGenitive;
            }

            // Reached only when NameGenitive is null, giving the object's default string.
            return base.ToString();
        }
    }
}
