/*
 * A memberless COM interface, usable only as a typed reference or as a cast target identified by
 * its Guid.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("E65FDE78-73D1-4D15-BFDA-8B01528FE90D"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IDirectoryCriteriaHelper
    {
    }
}
