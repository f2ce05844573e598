/*
 * Declares a COM tool interface that extends IToolBase and exposes three read-only members: a
 * string Tag, a double Radius and an IMapPoint CenterPoint.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("CD682230-8E2D-43BA-90F9-A00260AF9E78"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGrymToolRadius : IToolBase
    {
        /// <summary>
        /// Tag's DispId is in the 0x6001 range, while Radius and CenterPoint use 0x6002, so
        /// late-bound callers see them as separately numbered groups.
        /// </summary>
        [DispId(0x60010000)]
        string Tag { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x60020000)]
        double Radius { get; }
        [DispId(0x60020001)]
        IMapPoint CenterPoint { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
