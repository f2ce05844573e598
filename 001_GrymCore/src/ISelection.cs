/*
 * Imports a COM interface with no members by its GUID, so managed code can only hold, pass or
 * query it.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("5D7C0611-F8AA-4361-AF75-0E0276384F02"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ISelection
    {
    }
}
