/*
 * PAdES visual settings with a default widget offset of 450, 780, no logo, and the signing date
 * formatted by GetDateName with the word "dnia".
 */
using System;
using System.Linq.Expressions;
using Solmeren.Security.SBXML;
using SBPDF;

namespace Solmeren.Security.Forms.VisualSettingsPades
{
    public class PadesVisualSettingsLegaislator : IPadesVisualSetting
    {
        private int widgetOffsetX = 450;
        private int widgetOffsetY = 780; 

        public int WidgetOffsetX
        {
            get { return widgetOffsetX; }
            set { widgetOffsetX = value; }
        }

        public int WidgetOffsetY
        {
            get { return widgetOffsetY; }
            set { widgetOffsetY = value; }
        }


        /// <summary>
        /// Leaves the signature unchanged.
        /// </summary>
        public void AddLogoToPades(string journalSymbol, TElPDFSignature signature)
        {
        }

        public string GetFormatedSigningDate(DateTime signDate)
        {
            return signDate.GetDateName("dnia");
        }
    }
} 
