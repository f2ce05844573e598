/*
 * A memberless base of IRasterMarkerSymbol, and the type returned by
 * IPluginShapeCursor.MarkerSymbol.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("985D1773-7918-4D59-BB3B-024C490AA20A"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IMarkerSymbol
    {
    }
}
