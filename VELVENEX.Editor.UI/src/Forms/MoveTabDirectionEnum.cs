namespace VELVENEX.Editor.UI.Forms
{
    /// <summary>
    /// Kierunek przesunięcia zakładki w oknie kolejności zakładek.
    /// </summary>
    public enum MoveTabDirectionEnum
    {
        Up,
        Down
    }
}
