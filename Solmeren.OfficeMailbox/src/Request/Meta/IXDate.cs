namespace Solmeren.OfficeMailbox.Request.Meta
{
    /// <summary>
    /// What a Data holds: one point in time or a range.
    /// </summary>
    public interface IXDate : IRequestElement
    {
    }
}
