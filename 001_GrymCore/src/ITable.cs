/*
 * Read-only table view that offers a type string, a record count and access to IDataRow records by
 * index.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("3E97D2FB-EEC4-44D9-AD29-28ED456A48AF")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITable
    {
        [DispId(0x60010000)]
        string Type { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x60010001)]
        int RecordCount { get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        IDataRow GetRecord([In] int nIndex);
    }
}
