/*
 * Window display modes, numbered from Normal (0) through Hidden (3).
 */
namespace App.Interop {
public enum WindowMode {
    Normal = 0,
    Maximized = 1,
    Minimized = 2,
    Hidden = 3
}
}
