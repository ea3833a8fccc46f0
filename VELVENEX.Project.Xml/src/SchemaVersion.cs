namespace VELVENEX.Project.Xml
{
    /// <summary>
    /// Only NORDARIA2010 makes the root element write a new document.
    /// </summary>
    public enum SchemaVersion
    {
        NORDARIA2010,
        PI2010
    }
}
