/*
 * Declares a COM layer with a VisibleState flag that can be read and written, plus CheckVisible,
 * which takes an int scale and a DeviceType and returns a bool.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("8F09FECA-F4EB-47EE-9EC1-23092F13025C"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ILayer
    {
        [DispId(0x60010000)]
        bool VisibleState { get; [param: In] set; }

        bool CheckVisible([In] int nScale, [In] DeviceType nType);
    }
}
