/*
 * A memberless COM interface, usable only as a typed reference or as a cast target identified by
 * its Guid.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("9ABB4D46-B300-487A-B177-3F9F46A05875"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IRasterSet
    {
    }
}
