/*
 * Menu that is itself a nested entry: it extends IMenu with adding and removing controls, creating
 * further submenus by placement code and caption, and reading back its own placement code and
 * caption.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("8BCDC1F9-C9CE-4D5F-A83B-68BEB76B1400")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISubMenu : IMenu
    {
        void AddControl([In][MarshalAs(UnmanagedType.IUnknown)] object pCtl);
        void RemoveControl([In][MarshalAs(UnmanagedType.IUnknown)] object pCtl);
        /// <summary>
        /// Returns an ISubMenu, on which the same calls can build a deeper level.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISubMenu AddSubMenu([In][MarshalAs(UnmanagedType.BStr)] string bsPlacementCode, [In][MarshalAs(UnmanagedType.BStr)] string bsCaption);
        [DispId(0x60030000)]
        string PlacementCode { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x60030001)]
        string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
