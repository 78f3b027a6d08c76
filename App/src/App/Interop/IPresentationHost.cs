namespace App.Interop {
using System;
using System.ComponentModel;
using System.Windows;

/// <summary>
/// Interface that describes host of a presented element.
/// </summary>
public interface IPresentationHost {
#region Public Events

/// <summary>
/// Raised with the element before it is attached to the host.
/// </summary>
event Action<FrameworkElement> Attaching;

/// <summary>
/// Handlers can set Cancel to true to keep the element open.
/// </summary>
event EventHandler<FrameworkElement, CancelEventArgs> Closing;

event Action<FrameworkElement> Closed;

#endregion

#region Public Methods and Operators

void Reset();

void SetPinned(bool pinned);

#endregion
}
}
