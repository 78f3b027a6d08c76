/*
 * Rectangle edges stored as floats in Left, Top, Right, Bottom order.
 */
namespace App.Interop {
internal struct FloatRect
{
    public float Left;
    public float Top;
    public float Right;
    public float Bottom;
}
}
