/*
 * Exposes InternalControl as a VARIANT, so the caller receives a boxed object and must cast it to
 * whatever control type it holds.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("6A332A49-980B-4160-B704-06D4ACF61241"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IContainerControl
    {
        object InternalControl { [return: MarshalAs(UnmanagedType.Struct)] get; }
    }
}
