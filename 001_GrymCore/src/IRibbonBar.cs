/*
 * Adds tabs to the ribbon bar: CreateTab takes a tag, a placement code and a caption, all as
 * BSTRs, and returns an IRibbonTab.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Type of BaseViewFrame.MainRibbonBar.
    /// </summary>
    [Guid("6A2A8440-0163-4DC4-A107-D37020126B70"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IRibbonBar
    {
        /// <summary>
        /// All three arguments are strings, so passing them in the wrong order still compiles.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IRibbonTab CreateTab([In, MarshalAs(UnmanagedType.BStr)] string bsTag, [In, MarshalAs(UnmanagedType.BStr)] string bsPlacementCode, [In, MarshalAs(UnmanagedType.BStr)] string bsCaption);
    }
}
