/*
 * A memberless COM interface produced by CreateRasterFromMemory and passed to the ICallout button
 * calls and to CreateRasterMarkerSymbol.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("72D0A1D4-8668-48E2-97F5-88163AA98E6C"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IRaster
    {
    }
}
