namespace VELVENEX.UI
{
  /// <summary>
  /// Rodzaje zapisywania aktu prawnego.
  /// </summary>
  public enum SaveType
  {
    /// <summary>
    /// Numeric values follow declaration order: Save 0, SaveAs 1, Clone 2.
    /// </summary>
    Save,
    SaveAs,
    Clone
  }
}
