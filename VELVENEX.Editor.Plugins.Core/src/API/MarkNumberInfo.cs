/*
 * A number string with an integer type defaulting to zero.
 */
namespace VELVENEX.Editor.Plugins.Core.API
{
    public class MarkNumberInfo
    {
        public string Number { get; set; }

        public int Type { get; set; }

        public MarkNumberInfo()
        {
            Type = 0;
        }
    }
}
