namespace VELVENEX.Editor.UI.Forms
{
    /// <summary>
    /// Polecenia edytora wywoływane z zewnątrz okna (<see cref="EditorForm.ExecuteCommand"/>).
    /// </summary>
    public enum EditorCommands
    {
        InsertPageBreak,
        LandscapeOrientation,
        PortraitOrientation
    }
}
