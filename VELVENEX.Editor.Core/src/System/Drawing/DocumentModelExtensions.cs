using Legislator.Configuration;
using System;
using System.Drawing;
using DevExpress.Office;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;
using Solmeren.Zipx.Package.RootElements.Common.Enumerations;

namespace System.Drawing
{
    /// <summary>
    /// Klasa zawierająca metody ropszerzające klasę DocumentModel.
    /// </summary>
    public static class DocumentModelExtensions
    {
        /// <summary>
        /// Metoda pobiera kolor w następujący sposób: <br/>
        /// Do metody przekazuje się index koloru, kolor pobierany jest z modelu dokumentu. Jeżeli jest on kolorem znanym (KnownColor), to zwracany jest kolor znany.
        /// W przeciwnym razie kolor odtwarzany jest z nazwy w postaci HEX, a gdy to się nie uda - zwracany jest kolor pobrany z modelu.
        /// </summary>
        /// <param name="model">Model dokumentu z którego pobierane są dane o kolorze</param>
        /// <param name="colorIndex">Index koloru który chcemy pobrać</param>
        public static Color GetKnownColor(this DocumentModel model, int colorIndex)
        {
            // Empty colour skips all conversion and is returned unchanged at the end.
            Color c = model.GetColor(colorIndex);
            if (!c.CompareColors(Color.Empty))
            {
                KnownColor kc = c.ToKnownColor();
                // A colour that maps to no known colour yields the zero enum value, so only a real
                // match is rebuilt from KnownColor.
                if (kc != default(KnownColor))
                    return Color.FromKnownColor(kc);
                else
                if (!String.IsNullOrEmpty(c.Name))
                    try
                    {
                        //Czasami kolor jest reprezentowany jako #atrybut, czasami bez znaku #
                        string colorName = c.Name;
                        // ColorTranslator.FromHtml reads hex only with a leading '#', so a bare
                        // name like "FF0000" becomes "#FF0000".
                        if (!colorName.StartsWith("#"))
                            colorName = "#" + colorName;
                        return System.Drawing.ColorTranslator.FromHtml(colorName);
                    }
                    catch { }
            }
            // Reached for empty colours and when the name cannot be parsed; the parse exception is
            // swallowed above.
            return c;
        }
    }
}
