/*
 * Two BSTR getters, PlacementCode and Tag. ICustomPage declares the same two getters itself,
 * alongside the appearance getters, instead of inheriting this interface.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("38D1196F-C6D5-4163-8AE7-D1DC1C066991"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IControlPlacement
    {
        string PlacementCode { [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Tag { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
