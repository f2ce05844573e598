/*
 * One read-only Enabled flag, read through a single getter slot; this interface offers no way to
 * change it.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("94869EB5-8681-4C6B-B041-B6A6CB38FFC9"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IControlState
    {
        bool Enabled { get; }
    }
}
