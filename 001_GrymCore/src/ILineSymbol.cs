/*
 * Declares a COM line symbol that extends ISymbol. It draws point data onto an IMapDevice, draws a
 * sample into a device context, returns a copy in a highlight colour, and tests whether an
 * IMapPoint lies inside the drawn line. The point data and its extras cross the boundary as
 * VARIANTs.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("224A8CEC-2749-43D6-8ECF-E0ED321448AA"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ILineSymbol : ISymbol
    {
        /// <summary>
        /// vtPoints, vtParts and vtAdditionalData are marshalled as VARIANTs, so only the
        /// implementation checks their contents; the last two are marked optional.
        /// </summary>
        void Draw([In, MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In, MarshalAs(UnmanagedType.Struct)] object vtPoints, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vtParts, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vtAdditionalData);
        /// <summary>
        /// hDC is an OLE_HANDLE carried as int, and the sample is drawn within the given IDevRect.
        /// </summary>
        void DrawSample([In, ComAliasName("stdole.OLE_HANDLE")] int hDC, [In, MarshalAs(UnmanagedType.Interface)] IDevRect pDevRect);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISymbol CloneHighlighted([In, ComAliasName("stdole.OLE_COLOR")] uint clrHightlight);
        /// <summary>
        /// This takes the same VARIANT points, parts and extra data as Draw, plus the device and
        /// position, so a hit test can reuse the exact arguments used to draw.
        /// </summary>
        bool IsPointInside([In, MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice, [In, MarshalAs(UnmanagedType.Interface)] IMapPoint pPos, [In, MarshalAs(UnmanagedType.Struct)] object vtPoints, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vtParts, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vtAdditionalData);
    }
}
