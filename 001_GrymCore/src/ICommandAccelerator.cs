/*
 * Exposes one read-only int, Accelerator; a getter-only COM property takes exactly one vtable
 * slot.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("F2297CBC-FB00-41CB-B68E-846A1EBFB47E"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ICommandAccelerator
    {
        int Accelerator { get; }
    }
}
