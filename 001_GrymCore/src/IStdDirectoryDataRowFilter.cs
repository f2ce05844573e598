/*
 * Per-row predicate: Check receives a single IDataRow and answers with a bool.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("36012FDB-8C0D-46B9-9BED-DED2A204B439")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStdDirectoryDataRowFilter
    {
        bool Check([In][MarshalAs(UnmanagedType.Interface)] IDataRow pRecord);
    }
}
