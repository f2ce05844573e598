/*
 * Declares the COM contract a plugin exposes: Initialize receives the root Grym object and an
 * IBaseViewThread, and Terminate takes no arguments and returns nothing.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("1FA777FF-10EF-434B-A735-99C6BFEB06D1"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGrymPlugin
    {
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] Grym pRoot, [In, MarshalAs(UnmanagedType.Interface)] IBaseViewThread pBaseView);
        void Terminate();
    }
}
