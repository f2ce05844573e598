/*
 * Drawable map symbol: Draw renders geometry on an IMapDevice, DrawSample paints a preview into a
 * device-context handle within a rectangle, CloneHighlighted returns an ISymbol for a given
 * OLE_COLOR, and IsPointInside tests a map point against the same geometry arguments that Draw
 * takes.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("9C07FB84-A123-437D-9023-CB592E495550")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISymbol
    {
        /// <summary>
        /// Points, parts and additional data are passed as VARIANTs; the last two are optional, so
        /// a caller may leave them out.
        /// </summary>
        void Draw([In][MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In][MarshalAs(UnmanagedType.Struct)] object vtPoints, [In][Optional][MarshalAs(UnmanagedType.Struct)] object vtParts, [In][Optional][MarshalAs(UnmanagedType.Struct)] object vtAdditionalData);
        void DrawSample([In][ComAliasName("stdole.OLE_HANDLE")] int hDC, [In][MarshalAs(UnmanagedType.Interface)] IDevRect pDevRect);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISymbol CloneHighlighted([In][ComAliasName("stdole.OLE_COLOR")] uint clrHightlight);
        bool IsPointInside([In][MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In][MarshalAs(UnmanagedType.Interface)] IMapPoint pPos, [In][MarshalAs(UnmanagedType.Struct)] object vtPoints, [In][Optional][MarshalAs(UnmanagedType.Struct)] object vtParts, [In][Optional][MarshalAs(UnmanagedType.Struct)] object vtAdditionalData);
    }
}
