using System;

namespace VELVENEX.Export.Stampers
{
    /// <summary>
    /// Stand-in for the SVG renderer the export uses to turn an SVG attachment into a PNG image:
    /// this build has no SVG renderer, so every conversion fails and the caller reports that the
    /// attachment cannot be converted.
    /// </summary>
    public class PngSvgConverter : IDisposable
    {
        public void Execute(string svgFilePath, string pngFilePath)
        {
            throw new NotSupportedException("Brak modułu rysującego pliki SVG.");
        }

        public void Dispose()
        {
        }
    }
}
