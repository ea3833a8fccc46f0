namespace Solmeren.Core.UI.Views
{
    /// <summary>
    /// Root of the view contracts the presenters talk to; the members come with the derived views.
    /// </summary>
    public interface IView
    {
    }
}
