/*
 * Window message record holding a code, a timestamp, flags and two message parameters.
 */
using System;

namespace App.Interop {
public struct WindowMessage
{
    public short Code;
    public uint Time;
    public uint Flags;
    public IntPtr WParam;
    public IntPtr LParam;
}
}
