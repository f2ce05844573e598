/*
 * Declares the frame reached through IBaseViewThread.Frame. Its three getters each hand back an
 * interface pointer: Map, MainRibbonBar for adding tabs through CreateTab, and
 * CustomPageCollection for adding and activating custom pages.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the base view frame.
    /// </summary>
    [Guid("1A5387EF-8D7E-4B92-B1B8-328E8226D091"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface BaseViewFrame
    {
        IMap Map { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IRibbonBar MainRibbonBar { [return: MarshalAs(UnmanagedType.Interface)] get; }
        ICustomPageCollection CustomPageCollection { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
