/*
 * Factory contract: given one cell's info, MakeCellController returns an
 * IStdDirectoryCellCustomController for that cell.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("C399EC71-9A5A-4AB2-8070-AD284C811901")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStdDirectoryCustomController
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IStdDirectoryCellCustomController MakeCellController([In][MarshalAs(UnmanagedType.Interface)] IStdDirectoryCellInfo pVal);
    }
}
