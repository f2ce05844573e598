/*
 * Declares a COM interface with one read-only string property, XMLInfo, marshalled as a BSTR and
 * identified to late-bound callers by DispId 0x60010000.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("ABFDF706-F8B1-4145-BC75-528F232321B3"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGrymPluginInfo
    {
        [DispId(0x60010000)]
        string XMLInfo { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
