/*
 * Declares a COM sink with four setters, for an image, a caption, a description and an IDevRect,
 * which a caller fills in; nothing can be read back through it.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("8CE46871-64F4-4B1D-B767-F635FC84EF92"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IHitTestFill
    {
        /// <summary>
        /// The image is taken as a bare IUnknown, so any COM object can be passed, and the
        /// implementation decides which types it accepts.
        /// </summary>
        void SetImage([In, MarshalAs(UnmanagedType.IUnknown)] object pIcon);
        void SetCaption([In, MarshalAs(UnmanagedType.BStr)] string bsCaption);
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string bsDescription);
        void SetRect([In, MarshalAs(UnmanagedType.Interface)] IDevRect pRect);
    }
}
