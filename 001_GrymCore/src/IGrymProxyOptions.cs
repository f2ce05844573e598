/*
 * Declares a read-only COM view of proxy settings: whether a proxy is used, its address as a BSTR,
 * its port and its authentication type. It also offers a call that requests proxy credentials.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("B8B128C8-8D17-41EF-9C2A-65C5A319E999"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGrymProxyOptions
    {
        [DispId(0x60010000)]
        bool UseProxy { get; }
        [DispId(0x60010001)]
        string ProxyAddr { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x60010002)]
        int ProxyPort { get; }
        [DispId(0x60010003)]
        ProxyAuthType AuthType { get; }

        /// <summary>
        /// bForceShowDlg and the extra message string go straight to the implementation, which
        /// returns the credentials as an IGrymAuthData object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGrymAuthData RequestProxyAuthData([In] bool bForceShowDlg, [In, MarshalAs(UnmanagedType.BStr)] string bsAdditionalMessage);
    }
}
