namespace App.Interop {
using System.ComponentModel;
using System.Windows;

/// <summary>
/// Represents presenter for notification.
/// </summary>
public interface INotificationPresenter {
#region Public Events

/// <summary>
/// Occurs when notification is attached to window.
/// </summary>
event EventHandler<INotificationPresenter, FrameworkElement> NotificationAttachStarted;

/// <summary>
/// Occurs when notification is completely attached to window (animation is over).
/// </summary>
event EventHandler<INotificationPresenter, FrameworkElement> NotificationAttached;

/// <summary>
/// Occurs when notification is opened.
/// </summary>
event EventHandler<INotificationPresenter, FrameworkElement> NotificationOpened;

/// <summary>
/// Occurs to ask if notification can be closed.
/// <see cref="CancelEventArgs.Cancel" /> can be set to true to stop closing logic.
/// </summary>
event SenderEventHandler<INotificationPresenter, FrameworkElement, CancelEventArgs> NotificationClosing;

/// <summary>
/// Occurs when notification is successfully closed.
/// </summary>
event EventHandler<INotificationPresenter, FrameworkElement> NotificationClosed;

/// <summary>
/// Occurs when detaching notification from window starts.
/// </summary>
event EventHandler<INotificationPresenter, FrameworkElement> NotificationDetachStarted;

/// <summary>
/// Occurs when notification is completely detached from window (animation and detaching logic are over).
/// </summary>
event EventHandler<INotificationPresenter, FrameworkElement> NotificationDetached;

#endregion

#region Public Methods and Operators

/// <summary>
/// Attaches notification.
/// </summary>
/// <param name="notification">Notification element, represented by <see cref="FrameworkElement" />.</param>
/// <param name="duration">Duration.</param>
void Attach(FrameworkElement notification, Duration duration);

/// <summary>
/// Pins or unpins notification.
/// </summary>
/// <param name="notification">Notification element, represented by <see cref="FrameworkElement" />.</param>
/// <param name="pinned">Whether notification is pinned.</param>
void SetPinned(FrameworkElement notification, bool pinned);

#endregion
}
}
