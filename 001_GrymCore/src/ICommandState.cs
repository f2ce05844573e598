/*
 * Two read-only flags, Available and Checked, each read through its own getter slot in declaration
 * order; swapping the declarations swaps their slots.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("635C2394-1BF9-4F7A-9BC2-C224A5755A4E"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ICommandState
    {
        bool Available { get; }
        bool Checked { get; }
    }
}
