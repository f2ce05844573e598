/*
 * A memberless COM interface, usable only as a typed reference or as a cast target identified by
 * its Guid.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("4565D48D-DAE3-4A94-A52C-E3F830095007"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IDataRow
    {
    }
}
