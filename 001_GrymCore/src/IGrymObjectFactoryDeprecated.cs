/*
 * Declares a COM factory that builds a query from a type name passed as a BSTR. It also builds
 * rasters from existing Win32 handles: a bitmap, an icon, or one image from an image list chosen
 * by index.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("9530BC2D-E492-4CD4-BB88-08D48575F91D"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGrymObjectFactoryDeprecated
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IQuery CreateQuery([In, MarshalAs(UnmanagedType.BStr)] string bsQueryType);
        /// <summary>
        /// Handles are typed OLE_HANDLE and carried as int, so an IntPtr must be converted to int
        /// before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IRaster CreateRasterFromHandle([In, ComAliasName("stdole.OLE_HANDLE")] int hBitmap);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRaster CreateRasterFromIcon([In, ComAliasName("stdole.OLE_HANDLE")] int hIcon);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRaster CreateRasterFromImageList([In, ComAliasName("stdole.OLE_HANDLE")] int hImageList, [In] int nIndex);
    }
}
