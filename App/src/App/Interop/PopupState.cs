/*
 * Popup lifecycle, from Idle through Opening, Open and Closing to Closed.
 */
namespace App.Interop {
public enum PopupState {
    Idle = 0,
    Opening = 1,
    Open = 2,
    Closing = 3,
    Closed = 4
}
}
