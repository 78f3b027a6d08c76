/*
 * Combinable window option bits. Values skip 8 and 128 through 2048, so those bits have no names.
 */
using System;

namespace App.Interop {
[Flags]
public enum WindowOptions {
    None = 0,
    Shadow = 1,
    Border = 2,
    Topmost = 4,
    Minimized = 16,
    Maximized = 32,
    Resizable = 64,
    Transparent = 4096,
    Animated = 8192,
    Hidden = 16384
}
}
