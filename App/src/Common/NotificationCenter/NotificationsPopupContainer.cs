using System.Windows.Controls;

namespace Common.NotificationCenter
{
    /// <summary>
    /// The panel a notification popup host places its notifications in.
    /// </summary>
    public class NotificationsPopupContainer : Grid
    {
    }
}
