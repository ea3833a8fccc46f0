namespace System.Windows.Forms
{
    /// <summary>
    /// Strona, po której wstawiany jest nowy wiersz lub kolumna tabeli
    /// </summary>
    public enum RowDirection
    {
        Before,
        After
    }

    /// <summary>
    /// Kierunek scalania komórki tabeli z sąsiednią: w poziomie (z komórką po prawej) lub w pionie (z komórką poniżej)
    /// </summary>
    public enum MergeDirection
    {
        Horizontal,
        Vertical,
        Right = Horizontal,
        Bottom = Vertical
    }
}
