/*
 * Declares a COM legend item whose only member is a VisibleState bool, which can be read and
 * written and is exposed under DispId 0x60010000.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("AB995D08-B1A9-448A-8DFE-B581CF2B7835"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ILegendItem
    {
        [DispId(0x60010000)]
        bool VisibleState { get; [param: In] set; }
    }
}
