/*
 * Two-state switch. Off is zero, so it is the default value.
 */
namespace App.Interop {
public enum ToggleState {
    Off = 0,
    On = 1
}
}
