/*
 * A memberless base of IPopupMenu; on its own it serves only as a typed reference.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("E2F4EF4C-6286-4415-98BD-9B3B654BCEE0"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IMenu
    {
    }
}
