/*
 * Adds progress display, updates of a value out of a maximum, and status text to the base request
 * control.
 */
namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    public interface ILegalActToWithdrawControlView : IBaseRequestControl
    {
        void HideProgress();
        void ShowProgress();
        void OnProgress(int value, int max);
        void OnStatus(string message);
    }
}
