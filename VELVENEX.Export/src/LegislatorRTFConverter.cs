/*
 * Loads an RTF file with Aspose.Words, sets all four margins of every section to 50 points, and
 * saves the result as DOCX at the given path.
 */
using Aspose.Words;

namespace VELVENEX.Export
{
    public class LegislatorRTFConverter
    {
        public static void ConvertRtfFileToDocxFile(string rtfPath, string outputDocxPath)
        {
            var doc = new Document(rtfPath);
            var builder = new DocumentBuilder(doc);
            for (int i = 0; i < doc.Sections.Count; i++)
            {
                // Aspose margins are in points, so 50 is about 1.76 cm.
                doc.Sections[(i)].PageSetup.TopMargin = 50;
                doc.Sections[(i)].PageSetup.BottomMargin = 50;
                doc.Sections[(i)].PageSetup.RightMargin = 50;
                doc.Sections[(i)].PageSetup.LeftMargin = 50;
            }
            doc.Save(outputDocxPath, SaveFormat.Docx);
        }
    }
}
