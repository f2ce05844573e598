/*
 * Interactive map tool: it can be activated or deactivated, receives key events with a character
 * and shift state, receives mouse down, double-click, up and move events with a button, shift
 * state and coordinates, handles clicks, draws on an IMapDevice and exposes a cursor handle.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("8B25C9C9-5FD8-4C6D-B8A3-AF12FDD17C3A")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITool : IToolBase
    {
        /// <summary>
        /// Tag is declared again from IToolBase so that it takes the first vtable slot of this
        /// ComImport interface, which matches the layout of the base interface.
        /// </summary>
        [DispId(0x60010000)]
        new string Tag { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x60020000)]
        [ComAliasName("stdole.OLE_HANDLE")]
        int Cursor { [return: ComAliasName("stdole.OLE_HANDLE")] get; }
        bool Activate([In] bool bActivate);
        bool OnKeyDown([In] int nChar, [In] int nShift);
        bool OnKeyUp([In] int nChar, [In] int nShift);
        bool OnMouseDown([In] MouseButton nButton, [In] int nShift, [In] int nX, [In] int nY);
        bool OnMouseDblClk([In] MouseButton nButton, [In] int nShift, [In] int nX, [In] int nY);
        bool OnMouseUp([In] MouseButton nButton, [In] int nShift, [In] int nX, [In] int nY);
        bool OnMouseMove([In] int nShift, [In] int nX, [In] int nY);
        void OnClick([In] int nX, [In] int nY);
        void OnDraw([In][MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice);
    }
}
