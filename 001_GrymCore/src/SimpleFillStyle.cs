/*
 * Fill styles for simple symbols: null, solid, and six hatch patterns.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("460A92FD-2A2F-41F0-B111-D1E966F6AC29")]
    public enum SimpleFillStyle
    {
        SimpleFillStyleNull = 0,
        SimpleFillStyleSolid = 1,
        /// <summary>
        /// The numbering jumps from 1 to 3 with no member at 2; the values are sent to COM as they
        /// stand.
        /// </summary>
        SimpleFillStyleHatchedCross = 3,
        SimpleFillStyleHatchedDiagCross = 4,
        SimpleFillStyleHatchedHorizontal = 5,
        SimpleFillStyleHatchedVertical = 6,
        SimpleFillStyleHatchedBDiagonal = 7,
        SimpleFillStyleHatchedFDiagonal = 8,
    }
}
