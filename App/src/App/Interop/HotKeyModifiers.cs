/*
 * Combinable modifier bits whose values match the modifier flags that RegisterHotKey expects.
 */
using System;

namespace App.Interop {
[Flags]
public enum HotKeyModifiers {
    None = 0,
    Alt = 1,
    Control = 2,
    Shift = 4,
    Win = 8
}
}
