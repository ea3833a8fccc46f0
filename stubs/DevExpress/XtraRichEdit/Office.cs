// Stand-in for DevExpress Office (XtraRichEdit's unit and index helpers), written for this project.
using System;

namespace DevExpress.Office
{
    /// <summary>
    /// Converts lengths between the 1/300-inch document unit and pixels at a given dpi, points,
    /// millimetres, twips, inches and centimetres; FromUnit and ToUnit send each DocumentUnit
    /// through these, leaving Document values unchanged.
    /// </summary>
    public enum DocumentUnit { Document, Inch, Millimeter, Centimeter, Point }
}

namespace DevExpress.Office.Utils
{

    /// <summary>Unit conversions; a document unit is 1/300 inch.</summary>
    public static class Units
    {
        public const float DocumentsPerInch = 300f;

        public static int DocumentsToPixels(int value, float dpi) { return (int)Math.Round(value * dpi / DocumentsPerInch); }
        public static float DocumentsToPixelsF(float value, float dpi) { return value * dpi / DocumentsPerInch; }
        public static int PixelsToDocuments(int value, float dpi) { return (int)Math.Round(value * DocumentsPerInch / dpi); }
        public static float DocumentsToPointsF(float value) { return value * 72f / DocumentsPerInch; }
        public static float PointsToDocumentsF(float value) { return value * DocumentsPerInch / 72f; }
        public static float MillimetersToDocumentsF(float value) { return value * DocumentsPerInch / 25.4f; }
        public static float DocumentsToMillimetersF(float value) { return value * 25.4f / DocumentsPerInch; }
        public static int TwipsToDocuments(int value) { return (int)Math.Round(value * DocumentsPerInch / 1440f); }
        public static int DocumentsToTwips(int value) { return (int)Math.Round(value * 1440f / DocumentsPerInch); }

        internal static float FromUnit(float value, DevExpress.Office.DocumentUnit unit)
        {
            switch (unit)
            {
                case DevExpress.Office.DocumentUnit.Inch: return value * DocumentsPerInch;
                case DevExpress.Office.DocumentUnit.Millimeter: return MillimetersToDocumentsF(value);
                case DevExpress.Office.DocumentUnit.Centimeter: return MillimetersToDocumentsF(value * 10f);
                case DevExpress.Office.DocumentUnit.Point: return PointsToDocumentsF(value);
                default: return value;
            }
        }

        internal static float ToUnit(float value, DevExpress.Office.DocumentUnit unit)
        {
            switch (unit)
            {
                case DevExpress.Office.DocumentUnit.Inch: return value / DocumentsPerInch;
                case DevExpress.Office.DocumentUnit.Millimeter: return DocumentsToMillimetersF(value);
                case DevExpress.Office.DocumentUnit.Centimeter: return DocumentsToMillimetersF(value) / 10f;
                case DevExpress.Office.DocumentUnit.Point: return DocumentsToPointsF(value);
                default: return value;
            }
        }
    }
}
