/*
 * Gives a plug-in its two entry points: Factory, for creating points, rasters, symbols and
 * controls, and Frame, for the map, the main ribbon bar and the custom pages.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("52CF19F7-3F24-4FE3-9DEC-42E500EA5155"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IBaseViewThread
    {
        IGrymObjectFactory Factory { [return: MarshalAs(UnmanagedType.Interface)] get; }
        BaseViewFrame Frame { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
