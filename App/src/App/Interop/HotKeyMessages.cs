/*
 * Holds the Windows WM_HOTKEY message identifier, sent when a registered hot key fires.
 */
namespace App.Interop {
public static class HotKeyMessages
{
    public const int WmHotKey = 0x0312;
}
}
