namespace LegislatorWord.DocTree.Logic
{
    /// <summary>
    /// An attribute of a group (unit) of the Word document tree, as the Word add-in hands it over
    /// when the document is saved.
    /// </summary>
    public interface IDocGroupAttribute
    {
    }
}
