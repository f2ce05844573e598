/*
 * One-method callback that receives a criteria helper and a query-customizing object, so custom
 * code can change a directory query, for example by adding filters through AddFilter.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("EDACEE87-7A5F-426B-8917-CBAA0C153236")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStdDirectoryCustomFilterController
    {
        void CustomizeQuery([In][MarshalAs(UnmanagedType.Interface)] IDirectoryCriteriaHelper pCriterion, [In][MarshalAs(UnmanagedType.Interface)] IStdDirectoryQueryCustomize pQuery);
    }
}
