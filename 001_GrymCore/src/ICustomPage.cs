/*
 * Describes a page handed to ICustomPageCollection.AddPage and ActivatePage. CanRemove is its one
 * method, and Control returns the hosted content as a VARIANT. The remaining getters repeat those
 * of IControlPlacement and IControlAppearance, declared here directly, so their slots follow this
 * order.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("27B6F3A9-78A6-460E-BFD4-669AB1D544F8"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ICustomPage
    {
        bool CanRemove();
        object Control { [return: MarshalAs(UnmanagedType.Struct)] get; }
        string PlacementCode { [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Description { [return: MarshalAs(UnmanagedType.BStr)] get; }
        object Icon { [return: MarshalAs(UnmanagedType.Struct)] get; }
        string Tag { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
