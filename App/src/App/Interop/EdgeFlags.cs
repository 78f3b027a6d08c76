/*
 * Edge bits where TopRight (3), BottomRight (6) and AllEdges (7) are combinations of single edges.
 */
using System;

namespace App.Interop {
[Flags]
public enum EdgeFlags {
    None = 0,
    Top = 1,
    Right = 2,
    Bottom = 4,
    TopRight = 3,
    BottomRight = 6,
    AllEdges = 7
}
}
