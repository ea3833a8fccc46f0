namespace VELVENEX.Export.DocumentElements.OtherElements
{
    /// <summary>
    /// Side of the page the legislative body's signature stands on; the numbers are the item
    /// indexes of the signature formatting control (VELVENEX.Configuration.Export): "po-prawej", "po-lewej".
    /// </summary>
    public enum LegislativeBodyOrientation
    {
        RIGHT = 0,
        LEFT = 1
    }
}
