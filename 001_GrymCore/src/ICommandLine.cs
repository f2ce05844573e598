/*
 * A memberless COM interface, usable only as a typed reference or as a cast target identified by
 * its Guid.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("5D9C3215-B83C-4456-9909-D3A64BF01847"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ICommandLine
    {
    }
}
