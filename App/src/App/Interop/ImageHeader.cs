/*
 * Image dimensions, bytes per row, plane count, bit depth and a pixel-buffer pointer.
 */
using System;

namespace App.Interop {
public struct ImageHeader
{
    private int type;
    private int width;
    private int height;
    private int widthBytes;
    private short planes;
    private short bitsPerPixel;
    private IntPtr bits;
}
}
