/*
 * Holds the four text columns of one template row, as GetTemplates fills them.
 */
namespace VELVENEX.BlogEngine
{
    public sealed class TemplateMetadata
    {
        public string Name { get; set; }

        public string Category { get; set; }

        public string FileName { get; set; }

        public string Description { get; set; }
    }
}
