namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("0F9A0AD2-3750-41F9-A499-356005AE21E9"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IRibbonTab
    {
        /// <summary>
        /// The group comes back as a raw IUnknown; callers cast it to IControlSet.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateGroup([In] RibbonGroupType nType, [In, MarshalAs(UnmanagedType.BStr)] string bsTag, [In, MarshalAs(UnmanagedType.BStr)] string bsPlacementCode, [In, MarshalAs(UnmanagedType.BStr)] string bsCaption);
    }
}
