/*
 * Declares a COM callback contract through which custom code takes part in a directory cell's
 * display: it is attached and detached around the view, supplies images and extra markup per
 * CellAdditionalContentType, and answers cursor, link, click, context-menu and hit-test events by
 * element ID. Each call carries the cell's IStdDirectoryCellInfo, from which the data row and
 * expanded state can be read.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("166C0B21-2A8F-42C8-8555-2EC5AD66276A")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStdDirectoryCellCustomController
    {
        /// <summary>
        /// Members must keep their declaration order, because a ComImport interface binds each one
        /// by vtable slot, so moving any of them breaks calls from the COM side.
        /// </summary>
        void OnAttachToView([In][MarshalAs(UnmanagedType.Interface)] IStdDirectoryCellInfo pCellInfo);
        void OnDetachFromView([In][MarshalAs(UnmanagedType.Interface)] IStdDirectoryCellInfo pCellInfo);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRasterSet GetImages([In] CellAdditionalContentType nContentType, [In][MarshalAs(UnmanagedType.Interface)] IStdDirectoryCellInfo pCellInfo);
        [return: MarshalAs(UnmanagedType.BStr)]
        string MakeAdditionalContent([In] CellAdditionalContentType nContentType, [In][MarshalAs(UnmanagedType.Interface)] IStdDirectoryCellInfo pCellInfo, [In][MarshalAs(UnmanagedType.Interface)] IDataRow pRecord);
        bool OnSetCursor([In][MarshalAs(UnmanagedType.Interface)] IStdDirectoryCellInfo pCellInfo, [In][MarshalAs(UnmanagedType.BStr)] string bsElementID);
        bool OnLink([In][MarshalAs(UnmanagedType.Interface)] IStdDirectoryCellInfo pCellInfo, [In][MarshalAs(UnmanagedType.BStr)] string bsID);
        bool OnClick([In][MarshalAs(UnmanagedType.Interface)] IStdDirectoryCellInfo pCellInfo, [In][MarshalAs(UnmanagedType.BStr)] string bsElementID);
        void FillContextMenu([In][MarshalAs(UnmanagedType.Interface)] IStdDirectoryCellInfo pCellInfo, [In][MarshalAs(UnmanagedType.BStr)] string bsElementID, [In][MarshalAs(UnmanagedType.Interface)] IMenu pMenu);
        bool HitTest([In][MarshalAs(UnmanagedType.Interface)] IStdDirectoryCellInfo pCellInfo, [In][MarshalAs(UnmanagedType.BStr)] string bsElementID, [In][MarshalAs(UnmanagedType.Interface)] IHitTestFill pHitTestFill);
    }
}
