/*
 * A memberless COM interface, usable only as a typed reference or as a cast target identified by
 * its Guid.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("5973ED10-C691-4454-8999-B4CB85FEF918"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IPluginStaticLayer
    {
    }
}
