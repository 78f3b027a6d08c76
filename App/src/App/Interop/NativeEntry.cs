/*
 * Sequential layout, where CharSet.Auto picks ANSI or Unicode per platform. FileName and
 * AlternateName marshal as inline character buffers of 260 and 80.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Interop {
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
public struct NativeEntry
{
    public IntPtr Handle;
    public int Id;
    public uint Attributes;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
    public string FileName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
    public string AlternateName;
}
}
