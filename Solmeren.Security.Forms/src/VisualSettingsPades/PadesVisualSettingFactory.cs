/*
 * Picks the PAdES visual settings: the redaction variant when isRedaction is true, otherwise the
 * legislator variant.
 */
using System.Linq.Expressions;
using Solmeren.Security.SBXML;
using SBPDF;


namespace Solmeren.Security.Forms.VisualSettingsPades
{
    public class PadesVisualSettingFactory
    {
        public static IPadesVisualSetting GetPadesVisualSetting(bool isRedaction)
        {
            if (isRedaction)
                return new PadesVisualSettingsRedaction();
            return new PadesVisualSettingsLegaislator();
        }
    }
} 
