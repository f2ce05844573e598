/*
 * Supplies a control's text and image. Caption and Description come back as BSTR strings, while
 * Icon comes back as a VARIANT mapped to object, so callers must cast it.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("4547572A-E291-45EC-AA0D-6C3D83130B27"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IControlAppearance
    {
        string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Description { [return: MarshalAs(UnmanagedType.BStr)] get; }
        object Icon { [return: MarshalAs(UnmanagedType.Struct)] get; }
    }
}
