/*
 * Exposes one directory cell to a controller: its data row, its expanded state, a refresh request,
 * and a lookup from an HTML element ID to its parent element's ID.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("51BEC9FC-D3A4-404A-9085-E0DB30C2D046")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStdDirectoryCellInfo
    {
        /// <summary>
        /// IDispatch clients reach Record and Expanded by these DispId numbers, so they must match
        /// the type library.
        /// </summary>
        [DispId(0x60010000)]
        IDataRow Record { [return: MarshalAs(UnmanagedType.Interface)] get; }
        void Update();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHTMLParentElementID([In][MarshalAs(UnmanagedType.BStr)] string bsElementID);
        [DispId(0x60010003)]
        bool Expanded { get; }
    }
}
