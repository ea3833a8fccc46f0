/*
 * Plain settings holder with a name, a description and a generate flag.
 */
namespace VELVENEX.Export
{
    public class JustifcationSettings
    {
        public string Description { get; set; }
        public string Name { get; set; }
        public bool Generate { get; set; }
    }
}
