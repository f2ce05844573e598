/*
 * Line styles for simple symbols, numbered 0 to 5: null, solid, dot, dash, dash-dot and
 * dash-dot-dot.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("5C277C33-806B-48D3-A501-499FA5F38EB0")]
    public enum SimpleLineStyle
    {
        SimpleLineStyleNull = 0,
        SimpleLineStyleSolid = 1,
        SimpleLineStyleDot = 2,
        SimpleLineStyleDash = 3,
        SimpleLineStyleDashDot = 4,
        SimpleLineStyleDashDotDot = 5,
    }
}
