/*
 * Symbol kinds (raster marker, simple line, simple fill and simple text), numbered 0 to 3.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("8F64E292-C958-4D44-A5A2-676AA5A3F838")]
    public enum SymbolType
    {
        SymbolTypeRasterMarker = 0,
        SymbolTypeSimpleLine = 1,
        SymbolTypeSimpleFill = 2,
        SymbolTypeSimpleText = 3,
    }
}
