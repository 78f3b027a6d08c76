/*
 * Display geometry, handles, padding, DPI, scale and rotation. Default sequential struct layout
 * keeps fields in declared order, so reordering them changes the memory layout.
 */
using System;

namespace App.Interop {
internal struct DisplayMetrics
{
    public int Id;
    public IntPtr Context;
    public int Width;
    public IntPtr Parent;
    public int Height;
    public int Depth;
    public int Stride;
    public int OffsetX;
    public int OffsetY;
    public int PaddingLeft;
    public int PaddingTop;
    public int PaddingRight;
    public int PaddingBottom;
    public int Dpi;
    public int ScaleX;
    public int ScaleY;
    public int Rotation;
}
}
