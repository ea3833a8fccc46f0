using DevExpress.XtraRichEdit.API.Native;

namespace Legislator.Editor
{
    /// <summary>
    /// A copy of the character properties of a range, taken while the range is open for update, so it stays readable
    /// after EndUpdateCharacters.
    /// </summary>
    public class EditorCharacterProperties : IEditorCharacterProperties
    {
        public string FontName { get; private set; }

        public float? FontSize { get; private set; }

        public int Start { get; private set; }

        public int Length { get; private set; }

        public EditorCharacterProperties(CharacterPropertiesBase properties, int start, int length)
        {
            Start = start;
            Length = length;
            if (properties != null)
            {
                FontName = properties.FontName;
                FontSize = properties.FontSize;
            }
        }
    }
}
