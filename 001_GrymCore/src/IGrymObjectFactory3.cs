/*
 * Declares a COM factory through which managed code asks the implementing object to build its
 * other objects: Dev points, rectangles and sizes with int coordinates, Map points and rectangles
 * with doubles, rasters, symbols, menus, criteria sets, controls, shapes, features and layers.
 * Each method only passes its arguments across the COM boundary and returns an interface pointer,
 * so all construction happens in the implementation. Strings cross as BSTRs, arrays as SAFEARRAYs
 * and colours as OLE_COLOR values.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The flags mark the interface as dual and automation-compatible. InterfaceIsIUnknown makes
    /// the runtime call members by vtable slot in declaration order, so reordering, adding or
    /// removing a member shifts every later slot and sends calls to the wrong native method.
    /// </summary>
    [Guid("9E94CDF8-65DE-4F70-BD46-65E8E73E73F9"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGrymObjectFactory3 : IGrymObjectFactory2
    {
        /// <summary>
        /// The Dev creators take int coordinates, while the Map creators below take doubles.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDevPoint CreateDevPoint([In] int nX, [In] int nY);
        /// <summary>
        /// The parameters run minimum X, minimum Y, then maximum X, maximum Y, for example
        /// CreateDevRect(0, 0, 640, 480); CreateMapRect uses the same order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDevRect CreateDevRect([In] int nMinX, [In] int nMinY, [In] int nMaxX, [In] int nMaxY);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDevSize CreateDevSize([In] int nWidth, [In] int nHeight);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapPoint CreateMapPoint([In] double nX, [In] double nY);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapRect CreateMapRect([In] double nMinX, [In] double nMinY, [In] double nMaxX, [In] double nMaxY);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPopupMenu CreatePopupMenu();
        /// <summary>
        /// The whole command line is passed as one BSTR, and the parsed result comes back as an
        /// ICommandLine object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICommandLine ParseCommandLine([In, MarshalAs(UnmanagedType.BStr)] string bsCmdLine);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRaster CreateRasterFromFile([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);
        /// <summary>
        /// By default System.Array is marshalled here as a SAFEARRAY, so the element type of the
        /// passed array must be one the implementation accepts; CreateRasterBagFromMemory works the
        /// same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IRaster CreateRasterFromMemory([In] Array saVal);
        /// <summary>
        /// OLE_COLOR is carried as a uint, so this colour and the ones in the symbol creators are
        /// passed as raw 32-bit values, not System.Drawing.Color.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IRaster MakeHighlightedRaster([In, MarshalAs(UnmanagedType.Interface)] IRaster pRaster, [In, ComAliasName("stdole.OLE_COLOR")] uint clrHighlight);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRasterSetEdit CreateRasterSet();
        [return: MarshalAs(UnmanagedType.Interface)]
        IRasterBag CreateRasterBag();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISymbol CreateSymbol([In] SymbolType nType);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimpleLineSymbol CreateSimpleLineSymbol([In] SimpleLineStyle nStyle, [In] double nWidth, [In, ComAliasName("stdole.OLE_COLOR")] uint clrLine);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimpleFillSymbol CreateSimpleFillSymbol([In] SimpleFillStyle nStyle, [In, ComAliasName("stdole.OLE_COLOR")] uint clrForeground, [In, ComAliasName("stdole.OLE_COLOR")] uint clrBackground, [In, MarshalAs(UnmanagedType.Interface)] ILineSymbol pBorder);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRasterMarkerSymbol CreateRasterMarkerSymbol([In, MarshalAs(UnmanagedType.Interface)] IRaster pRaster, [In] double nScale);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextSymbol CreateTextSymbol([In, MarshalAs(UnmanagedType.Interface)] stdole.IFont pFont, [In, ComAliasName("stdole.OLE_COLOR")] uint clrText);

        /// <summary>
        /// This is a read-only property among methods, so it carries an explicit DispId for
        /// late-bound access, but its getter still takes its own vtable slot at this position.
        /// </summary>
        [DispId(0x60010011)]
        IDirectoryViewCellFactory DirectoryHTMLViewCellFactory { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// pToClone defaults to null, so callers may omit it, and a null interface pointer then
        /// reaches the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICriteriaSet CreateCriteriaSet([In, MarshalAs(UnmanagedType.Interface)] ICriteriaSet pToClone = null);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDirectoryCriteriaHelper CreateDirectoryCriteriaHelper([In, MarshalAs(UnmanagedType.Interface)] ICriteriaSet pCriteria);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRaster CreateRasterSampleOfSymbol([In, MarshalAs(UnmanagedType.Interface)] IDevSize pSize, [In, MarshalAs(UnmanagedType.Interface)] ISymbol pSymbol);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGrymControl CreateGrymControl([In] GrymControlType nType);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRasterBag CreateRasterBagFromMemory([In] Array saVal);
        /// <summary>
        /// Unlike its neighbours, this returns the GrymHTMLViewControl type itself, which is
        /// marshalled as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        GrymHTMLViewControl CreateGrymHTMLViewControl();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShapeFill CreateShape();
        [return: MarshalAs(UnmanagedType.Interface)]
        IFeature CreateFeature([In, MarshalAs(UnmanagedType.Interface)] ILayer pLayer, [In] int nIndex);
        /// <summary>
        /// pProperties is sent as a bare IUnknown, so any COM object can be passed, and the
        /// implementation decides what it must support.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPluginStaticLayer CreatePluginStaticLayer([In, MarshalAs(UnmanagedType.IUnknown)] object pProperties);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMapDeviceClip CreateMapDeviceClip([In, MarshalAs(UnmanagedType.Interface)] IMapDevice pMapDevice);
    }
}
