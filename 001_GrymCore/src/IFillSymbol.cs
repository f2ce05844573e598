/*
 * A memberless COM interface, returned by IPluginShapeCursor.FillSymbol and held only as a typed
 * reference.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("367BBC96-76EC-49BB-A1EB-C1F9B6716F5A"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IFillSymbol
    {
    }
}
