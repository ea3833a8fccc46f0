using System.Collections.Generic;

namespace Solmeren.Zipx.Package.Properties.WordFormatting
{
    /// <summary>
    /// Paragraph layout taken over from a Word document, section by section; the export (VELVENEX.Export)
    /// applies it to the paragraph of the same id.
    /// </summary>
    public class Formatting
    {
        public Section[] Items { get; set; }

        public IEnumerable<Section> Sections
        {
            get { return Items; }
        }
    }

    public class Section
    {
        public List<Paragraph> Paragraphs { get; set; } = new List<Paragraph>();
    }

    public class Paragraph
    {
        public string Id { get; set; }

        /// <summary>
        /// "do-lewej", "do-prawej", "wyjustowane" or "wysrodkowane".
        /// </summary>
        public string Alignment { get; set; }

        public double FirstLineIndent { get; set; }
        public double LeftIndent { get; set; }
        public double RightIndent { get; set; }
        public double SpaceAfter { get; set; }
        public double SpaceBefore { get; set; }

        /// <summary>
        /// "co-najmniej", "dokladnie" or "wielokrotne"; empty when the line spacing is not set.
        /// </summary>
        public string LineSpacingType { get; set; }

        public double LineSpacing { get; set; }

        public double GetLineSpacing()
        {
            return LineSpacing;
        }
    }
}
