/*
 * Lets a caller read a callout's anchor as an IMapPoint and its vector and size as IDevPoint and
 * IDevSize, and hit-test map points. It also adds buttons, each call returning an int, and adds,
 * inserts or removes tabs. The tab calls use the CalloutTab coclass interface, so a returned tab
 * exposes its events as well.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interface of Callout; the members match CalloutClass.
    /// </summary>
    [Guid("CC5C8F6E-7648-4D5D-AADB-D04861385483"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ICallout
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapPoint GetAnchor();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDevPoint GetVector();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDevSize GetSize();
        bool IsMapPointInside([In, MarshalAs(UnmanagedType.Interface)] IMapPoint pPt);
        int AddStandardButton([In] CalloutStandardButtonType nType);
        int AddButton([In, MarshalAs(UnmanagedType.Interface)] IRaster pBmpNormal);
        /// <summary>
        /// Both trailing arguments are optional in C#, so AddCheckButton(bmp) passes null for the
        /// checked bitmap and false for the initial state.
        /// </summary>
        int AddCheckButton([In, MarshalAs(UnmanagedType.Interface)] IRaster pBmpNormal, [In, MarshalAs(UnmanagedType.Interface)] IRaster pBmpChecked = null, [In] bool bInitiallyChecked = false);
        [return: MarshalAs(UnmanagedType.Interface)]
        CalloutTab AddTab([In, MarshalAs(UnmanagedType.BStr)] string tabTitle);
        bool RemoveTab([In, MarshalAs(UnmanagedType.Interface)] CalloutTab pTab);
        [return: MarshalAs(UnmanagedType.Interface)]
        CalloutTab InsertTab([In, MarshalAs(UnmanagedType.Interface)] CalloutTab pAfterTab, [In, MarshalAs(UnmanagedType.BStr)] string tabTitle);
    }
}
