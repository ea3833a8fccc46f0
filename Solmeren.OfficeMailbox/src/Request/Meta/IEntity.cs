namespace Solmeren.OfficeMailbox.Request.Meta
{
    /// <summary>
    /// What a Podmiot holds: an institution or a person.
    /// </summary>
    public interface IEntity : IRequestElement
    {
    }
}
