namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Declares only the factory methods the plug-in calls, in the same relative order as
    /// IGrymObjectFactory3.
    /// </summary>
    [Guid("FDBB7DB8-97B2-4B2D-900A-C6BD0FAF7398"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGrymObjectFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IDevPoint CreateDevPoint([In] int nX, [In] int nY);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapPoint CreateMapPoint([In] double nX, [In] double nY);
        /// <summary>
        /// The bytes travel as a VARIANT holding the array: Mono's COM marshalling, which the
        /// host stand-in goes through, cannot pass a bare Array, and a SAFEARRAY only one way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IRaster CreateRasterFromMemory([In, MarshalAs(UnmanagedType.Struct)] Array saVal);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimpleLineSymbol CreateSimpleLineSymbol([In] SimpleLineStyle nStyle, [In] double nWidth, [In, ComAliasName("stdole.OLE_COLOR")] uint clrLine);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimpleFillSymbol CreateSimpleFillSymbol([In] SimpleFillStyle nStyle, [In, ComAliasName("stdole.OLE_COLOR")] uint clrForeground, [In, ComAliasName("stdole.OLE_COLOR")] uint clrBackground, [In, MarshalAs(UnmanagedType.Interface)] ILineSymbol pBorder);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRasterMarkerSymbol CreateRasterMarkerSymbol([In, MarshalAs(UnmanagedType.Interface)] IRaster pRaster, [In] double nScale);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextSymbol CreateTextSymbol([In, MarshalAs(UnmanagedType.Interface)] stdole.IFont pFont, [In, ComAliasName("stdole.OLE_COLOR")] uint clrText);
    }
}
