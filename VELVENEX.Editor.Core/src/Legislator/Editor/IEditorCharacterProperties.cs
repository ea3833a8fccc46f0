namespace Legislator.Editor
{
    /// <summary>
    /// Character formatting read from a range of the editor (the font of its first run; null where the range mixes values).
    /// </summary>
    public interface IEditorCharacterProperties
    {
        string FontName { get; }

        float? FontSize { get; }

        int Start { get; }

        int Length { get; }
    }
}
