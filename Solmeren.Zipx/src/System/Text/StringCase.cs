namespace System.Text
{
    /// <summary>
    /// Letter case of a text made by StringExtensions.GetRandomString.
    /// </summary>
    public enum StringCase
    {
        Mixed = 0,
        Lower = 1,
        Upper = 2
    }
}
