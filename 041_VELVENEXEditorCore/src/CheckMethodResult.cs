namespace VELVENEX.Editor.Core
{
    /// <summary>
    /// Three-way check result; Break is separate from True and False.
    /// </summary>
    public enum CheckMethodResult
    {
        False = 0,
        True,
        Break
    }
}
