/*
 * Formats LegalActRelationType values by their master name, other objects by ToString, and null as
 * an empty string.
 */
using System;

namespace Solmeren.Common.Enumerations.LegalAct
{
    public sealed class EnumMasterNameFormatter: EnumFormatter
    {
        public override string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg != null)
            {
                if (arg is LegalActRelationType)
                    return ((LegalActRelationType) arg).GetMasterName();

                return arg.ToString();
            }

            return string.Empty;
        }

    }
}
