/*
 * Pairs an overlay's handle and parent handle with its position and float bounds.
 */
using System;

namespace App.Interop {
internal struct OverlayPlacement
{
    public IntPtr Handle;
    public IntPtr ParentHandle;
    public int X;
    public int Y;
    public FloatRect Bounds;
}
}
