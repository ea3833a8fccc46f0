/*
 * Defines a single operation that sends a notification.
 */
namespace Legislator.UI.Controllers
{
    public interface ISendNotificationController
    {
        void SendNotification();
    }
}
