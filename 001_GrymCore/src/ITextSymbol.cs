/*
 * Text-drawing symbol built on ISymbol: besides the inherited drawing and hit-testing calls, it
 * carries a font and an OLE_COLOR color that can both be read and set, and DrawTextSymbol writes a
 * string at an x, y position on an IMapDevice.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("37D82F27-E9A0-4FFD-BA9B-C843BCD8E7F0")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITextSymbol : ISymbol
    {
        /// <summary>
        /// The ISymbol members are declared again with new so that they fill the leading vtable
        /// slots of this ComImport interface; .NET does not lay out base-interface members for COM,
        /// so removing these lines would shift every slot after them.
        /// </summary>
        new void Draw([In][MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In][MarshalAs(UnmanagedType.Struct)] object vtPoints, [In][Optional][MarshalAs(UnmanagedType.Struct)] object vtParts, [In][Optional][MarshalAs(UnmanagedType.Struct)] object vtAdditionalData);
        new void DrawSample([In][ComAliasName("stdole.OLE_HANDLE")] int hDC, [In][MarshalAs(UnmanagedType.Interface)] IDevRect pDevRect);
        [return: MarshalAs(UnmanagedType.Interface)]
        new ISymbol CloneHighlighted([In][ComAliasName("stdole.OLE_COLOR")] uint clrHightlight);
        new bool IsPointInside([In][MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In][MarshalAs(UnmanagedType.Interface)] IMapPoint pPos, [In][MarshalAs(UnmanagedType.Struct)] object vtPoints, [In][Optional][MarshalAs(UnmanagedType.Struct)] object vtParts, [In][Optional][MarshalAs(UnmanagedType.Struct)] object vtAdditionalData);
        [DispId(0x60020000)]
        stdole.IFont Font {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// The color is an OLE_COLOR value carried as a uint.
        /// </summary>
        [DispId(0x60020002)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint Color {
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [param: In]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }
        void DrawTextSymbol([In][MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In] int nX, [In] int nY, [In][MarshalAs(UnmanagedType.BStr)] string bsText);
    }
}
