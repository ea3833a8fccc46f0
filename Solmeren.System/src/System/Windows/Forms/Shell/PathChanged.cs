namespace System.Windows.Forms.Shell
{
    /// <summary>
    /// Represents the method that will handle the PathChanged event
    /// </summary>
    public delegate void PathChangedEventHandler(string path);
}
