/*
 * Lets a host expose its notifications popup container through a read-only property.
 */
using Common.NotificationCenter;
namespace App.Interop
{
    public interface INotificationPopupHost
        { NotificationsPopupContainer PopupContainer { get; } }
}
