namespace VELVENEX.Editor.Core
{
    /// <summary>
    /// Three-way check result; Break is separate from True and False.
    /// </summary>
    public enum CheckMethodResult
    {
        False = 0,
        True,
        Break,
        // A run that may belong to the searched text; the search goes on as for False.
        MaybeTrue
    }
}
