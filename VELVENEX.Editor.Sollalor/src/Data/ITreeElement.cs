namespace VELVENEX.Editor.Sollalor.Data
{
    /// <summary>
    /// A member of a flat list shown as a tree by <see cref="TreeElementBase{T, V}"/>.
    /// </summary>
    public interface ITreeElement
    {
        int TreeElementId { get; set; }

        int TreeElementParentId { get; set; }

        string TreeElementDisplayName { get; set; }
    }
}
