/*
 * A memberless COM interface; casting to it makes the runtime query the object for this Guid.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("52F2741C-D482-4495-A20B-16E36CFD9354"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGrymLayer
    {
    }
}
