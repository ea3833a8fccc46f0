/*
 * Defines showing the wait form with a message, optionally a header and extra arguments, and
 * hiding it.
 */
namespace Legislator.UI.Controllers
{
    public interface ILegislatorUIControllerBase
    {
        void HideWaitForm();

        void ShowWaitFormWithHeader(string header, string message, params string[] args);

        void ShowWaitForm(string message, params string[] args);
    }
}
