/*
 * Holds a source id, a target and an XPath as settable strings.
 */
namespace VELVENEX.Editor.ZALNOLIO.Documents
{
    class ConsolidationElementChangeInfo
    {
        public string SourceId { get; set; }

        public string Target { get; set; }

        public string XPath { get; set; }
    }
}
