/*
 * Manages the frame's custom pages: get_Page looks a page up by a BSTR tag, AddPage hands over an
 * ICustomPage, and ActivatePage takes a page to activate. The three calls bind to slots in this
 * declaration order.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Type of BaseViewFrame.CustomPageCollection.
    /// </summary>
    [Guid("538196F7-EDEA-45A1-841F-A2C8458894A8"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ICustomPageCollection
    {
        /// <summary>
        /// Declared as a method, so callers invoke get_Page directly.
        /// </summary>
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICustomPage get_Page([In, MarshalAs(UnmanagedType.BStr)] string bsTag);
        void AddPage([In, MarshalAs(UnmanagedType.Interface)] ICustomPage pPage);
        void ActivatePage([In, MarshalAs(UnmanagedType.Interface)] ICustomPage pPage);
    }
}
