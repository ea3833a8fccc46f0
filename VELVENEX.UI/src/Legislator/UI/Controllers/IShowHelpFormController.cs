/*
 * Defines a single operation that shows the help form.
 */
namespace Legislator.UI.Controllers
{
    public interface IShowHelpFormController
    {
        void ShowHelpForm();
    }
}
