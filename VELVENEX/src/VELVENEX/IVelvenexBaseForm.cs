namespace VELVENEX
{
    /// <summary>
    /// A VELVENEX form that follows skin changes; an MDI parent passes a change on to its children
    /// through this interface.
    /// </summary>
    public interface IVelvenexBaseForm
    {
        void RaiseSkinChanged();
    }
}
