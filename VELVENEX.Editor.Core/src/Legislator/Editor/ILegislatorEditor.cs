namespace Legislator.Editor
{
    /// <summary>
    /// What the paragraph extensions need of an editor: the character formatting of a span of its document.
    /// </summary>
    public interface ILegislatorEditor
    {
        IEditorCharacterProperties GetCharacterProperties(int start, int length);
    }
}
