/*
 * P/Invoke bindings to user32 RegisterHotKey and UnregisterHotKey. To release a hot key,
 * unregister it with the same window handle and id that registered it.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Interop {
public static class HotKeyNativeMethods
{
    [DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
    internal static extern bool RegisterHotKey(IntPtr hWnd, int id, int modifiers, int virtualKey);

    [DllImport("user32.dll", EntryPoint = "UnregisterHotKey")]
    internal static extern bool UnregisterHotKey(IntPtr hWnd, int id);
}
}
