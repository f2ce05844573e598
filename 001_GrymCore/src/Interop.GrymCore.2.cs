/*
 * Declares managed views of native COM interfaces so .NET code can drive a map component. The
 * interfaces cover the map object (IMap, extended by IMap2), conversion between map points and
 * device points, coordinate transformations, graphics overlays, info-card controllers and
 * owner-drawn list box items. Every interface is IUnknown-based, so calls go straight through the
 * native vtable in declaration order, and the DispId values play no part in dispatch. Objects move
 * between the interfaces only as interface references such as IMapPoint, IDevPoint, IFeature and
 * CalloutTab. Window and device-context handles travel as int values tagged with the OLE_HANDLE
 * alias.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType 1 is ComInterfaceType.InterfaceIsIUnknown. Each member here maps to a vtable
    /// slot in the order written, so reordering, inserting or removing a member sends every later
    /// call to the wrong native function.
    /// </summary>
    [Guid("C4B32C93-CE9D-40C9-A2DF-E96571B16FCA"), ComImport, TypeLibType((short) 0x180), InterfaceType((short) 1)]
    public interface IListBoxItemDrawInfo
    {
        /// <summary>
        /// ItemAction and ItemState arrive as raw ints, and nothing in this file gives their values
        /// a meaning.
        /// </summary>
        [DispId(0x6002c000)]
        int ItemAction { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x6002c001)]
        int ItemState { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// ComAliasName only records the type library alias. The marshaler still passes a plain
        /// 32-bit integer for both the window handle and the DC.
        /// </summary>
        [DispId(0x6002c002), ComAliasName("stdole.OLE_HANDLE")]
        int WindowHandle { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_HANDLE")] get; }
        [ComAliasName("stdole.OLE_HANDLE"), DispId(0x6002c003)]
        int WindowDC { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_HANDLE")] get; }
        /// <summary>
        /// The item rectangle comes back as an IDevRect interface reference, not as a value struct.
        /// </summary>
        [DispId(0x6002c004)]
        IDevRect ItemRect { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// UnmanagedType.Struct marshals a VARIANT, so ItemData may surface as a boxed number, a
        /// string, a COM object or null, depending on what the native side stored.
        /// </summary>
        [DispId(0x6002c005)]
        object ItemData { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(0x6002c006)]
        int ItemID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// This interface has a single method, and an implementer receives everything it needs to draw
    /// one item through the IListBoxItemDrawInfo argument.
    /// </summary>
    [Guid("5F10FA9A-D29A-489B-B97E-A1E8166B386D"), InterfaceType((short) 1), TypeLibType((short) 0x180), ComImport]
    public interface IListBoxItemDrawer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawItem([In, MarshalAs(UnmanagedType.Interface)] IListBoxItemDrawInfo pVal);
    }

    /// <summary>
    /// The slot order of this interface is repeated verbatim at the start of IMap2. Any change here
    /// has to be mirrored there in the same position.
    /// </summary>
    [Guid("4B99828C-3CB0-4BA4-8DCA-49929B497661"), ComImport, TypeLibType((short) 0x180), InterfaceType((short) 1)]
    public interface IMap
    {
        [DispId(0x6002c000)]
        IMapRect FullExtent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowFullExtent();
        /// <summary>
        /// Optional plus DefaultParameterValue(false) lets C# callers omit bForceRedraw and still
        /// send an explicit false across the boundary.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Invalidate([In, Optional, DefaultParameterValue(false)] bool bForceRedraw);
        /// <summary>
        /// nScale is a plain int and bFlash is required. Only the trailing bDisableFly is optional,
        /// and it defaults to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowPos([In, MarshalAs(UnmanagedType.Interface)] IMapPoint pPtMap, [In] int nScale, [In] bool bFlash, [Optional, DefaultParameterValue(false), In] bool bDisableFly);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMapVisibleRect([In, MarshalAs(UnmanagedType.Interface)] IMapRect newVal, [Optional, DefaultParameterValue(false), In] bool bDisableFly);
        /// <summary>
        /// The visible rectangle is returned as a fresh IMapRect reference. The optional
        /// bDisableFly flag on SetMapVisibleRect matches the one on ShowPos.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IMapRect GetMapVisibleRect();
        [DispId(0x6002c006), ComAliasName("stdole.OLE_HANDLE")]
        int HWindow { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_HANDLE")] get; }
        [DispId(0x6002c007)]
        ILayerCollection Layers { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x6002c008)]
        IMapTools Tools { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x6002c009)]
        IPopupMenu ContextMenu { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// CopyMap takes a device-space source rectangle, a destination DC handle passed as an int,
        /// and an IDevPoint for the destination position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyMap([In, MarshalAs(UnmanagedType.Interface)] IDevRect pSource, [In, ComAliasName("stdole.OLE_HANDLE")] int hDCDest, [In, MarshalAs(UnmanagedType.Interface)] IDevPoint pDest);
        /// <summary>
        /// The transformation is returned as a bare IUnknown in an object. To call it, a caller
        /// casts it to an interface such as IMapCoordinateTransformationGeo or
        /// IMapCoordinateTransformationUTM; the cast performs QueryInterface and throws
        /// InvalidCastException if the object lacks that interface.
        /// </summary>
        [DispId(0x6002c00b)]
        object CoordinateTransformation { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [DispId(0x6002c00c)]
        IMapInfoControllers MapInfoControllers { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// This member uses C# default values instead of the Optional attribute pair. Both
        /// parameters can therefore be omitted, giving bsTag the empty string and bForceCreate
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        ISelection GetSelection([In, MarshalAs(UnmanagedType.BStr)] string bsTag = "", [In] bool bForceCreate = false);
    }

    /// <summary>
    /// .NET does not carry base-interface slots into a derived COM interface's vtable. IMap2
    /// therefore redeclares every IMap member with new, in exactly the same order, before its own
    /// addition, and this block must stay identical to IMap or IMap2 calls land in the wrong slots.
    /// </summary>
    [ComImport, Guid("E782F45E-98E2-47DB-8D61-3E9578E78AD4"), TypeLibType((short) 0x180), InterfaceType((short) 1)]
    public interface IMap2 : IMap
    {
        [DispId(0x6002c000)]
        new IMapRect FullExtent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ShowFullExtent();
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Invalidate([In, Optional, DefaultParameterValue(false)] bool bForceRedraw);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ShowPos([In, MarshalAs(UnmanagedType.Interface)] IMapPoint pPtMap, [In] int nScale, [In] bool bFlash, [Optional, DefaultParameterValue(false), In] bool bDisableFly);
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void SetMapVisibleRect([In, MarshalAs(UnmanagedType.Interface)] IMapRect newVal, [Optional, DefaultParameterValue(false), In] bool bDisableFly);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        new IMapRect GetMapVisibleRect();
        [ComAliasName("stdole.OLE_HANDLE"), DispId(0x6002c006)]
        new int HWindow { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_HANDLE")] get; }
        [DispId(0x6002c007)]
        new ILayerCollection Layers { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x6002c008)]
        new IMapTools Tools { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x6002c009)]
        new IPopupMenu ContextMenu { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void CopyMap([In, MarshalAs(UnmanagedType.Interface)] IDevRect pSource, [In, ComAliasName("stdole.OLE_HANDLE")] int hDCDest, [In, MarshalAs(UnmanagedType.Interface)] IDevPoint pDest);
        [DispId(0x6002c00b)]
        new object CoordinateTransformation { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [DispId(0x6002c00c)]
        new IMapInfoControllers MapInfoControllers { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        new ISelection GetSelection([In, MarshalAs(UnmanagedType.BStr)] string bsTag = "", [In] bool bForceCreate = false);
        /// <summary>
        /// CreateInfoCard is the only member IMap2 adds, so it occupies the slot right after the
        /// repeated GetSelection. It takes an IFeature and returns a Callout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)]
        Callout CreateInfoCard([In, MarshalAs(UnmanagedType.Interface)] IFeature pIdentifySource);
    }

    /// <summary>
    /// Converts IMapPoint values between the map's local coordinates and the geographic form in
    /// both directions, and exposes the Spheroid name as a BSTR read into a string.
    /// </summary>
    [Guid("E83B7E24-40C7-4845-AF23-52CB4D423C49"), InterfaceType((short) 1), TypeLibType((short) 0x180), ComImport]
    public interface IMapCoordinateTransformationGeo
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IMapPoint LocalToGeo([In, MarshalAs(UnmanagedType.Interface)] IMapPoint pSrcLocal);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IMapPoint GeoToLocal([In, MarshalAs(UnmanagedType.Interface)] IMapPoint pSrcGeo);
        [DispId(0x6002c002)]
        string Spheroid { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// Provides the same pair of conversions for UTM. It also hands out an
    /// IMapCoordinateTransformationGeo, so geographic conversion is reachable from a UTM
    /// transformation object.
    /// </summary>
    [Guid("F004BAFA-50C8-46F4-A565-DD70DDD9A0FD"), InterfaceType((short) 1), TypeLibType((short) 0x180), ComImport]
    public interface IMapCoordinateTransformationUTM
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IMapPoint LocalToUTM([In, MarshalAs(UnmanagedType.Interface)] IMapPoint pSrcLocal);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IMapPoint UTMToLocal([In, MarshalAs(UnmanagedType.Interface)] IMapPoint pSrcUTM);
        [DispId(0x6002c002)]
        string Zone { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x6002c003)]
        IMapCoordinateTransformationGeo MapCoordinateTransformationGeo { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Describes the device the map is drawn on: its type, DC, device rectangle and int scale. It
    /// converts points and lengths between map space (IMapPoint, double) and device space
    /// (IDevPoint, int).
    /// </summary>
    [Guid("D41FA637-C0E3-48D0-A3CC-96B68DB76502"), InterfaceType((short) 1), TypeLibType((short) 0x180), ComImport]
    public interface IMapDevice
    {
        [DispId(0x6002c000)]
        DeviceType Type { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [ComAliasName("stdole.OLE_HANDLE"), DispId(0x6002c001)]
        int SafeDC { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_HANDLE")] get; }
        [DispId(0x6002c002)]
        IDevRect DeviceRect { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x6002c003)]
        int Scale { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IDevPoint MapToDevice([In, MarshalAs(UnmanagedType.Interface)] IMapPoint pPtMap);
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)]
        IMapPoint DeviceToMap([In, MarshalAs(UnmanagedType.Interface)] IDevPoint pPtDev);
        /// <summary>
        /// Map lengths go in as double and device lengths come out as int, so the reverse call
        /// DeviceToMapMeasure starts from whole device units.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int MapToDeviceMeasure([In] double nMapLength);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DeviceToMapMeasure([In] int nDevLength);
    }

    /// <summary>
    /// MapToDeviceCheck has the same signature as MapToDevice. MapSegmentToDeviceClip takes its
    /// points packed in a VARIANT and returns its result as a VARIANT, with the optional ring flag
    /// defaulting to false.
    /// </summary>
    [ComImport, Guid("B1A11396-5863-4B4A-8B39-7B6DE4BF0632"), InterfaceType((short) 1), TypeLibType((short) 0x180)]
    public interface IMapDeviceClip
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        IDevPoint MapToDeviceCheck([In, MarshalAs(UnmanagedType.Interface)] IMapPoint pPtMap);
        [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)]
        object MapSegmentToDeviceClip([In, MarshalAs(UnmanagedType.Struct)] object vtMapPoints, [Optional, DefaultParameterValue(false), In] bool ring);
    }

    /// <summary>
    /// Manages graphics added to the map: it creates callouts, adds, removes and reorders
    /// IGraphicBase objects, and looks them up by index, map position or tag.
    /// </summary>
    [TypeLibType((short) 0x180), ComImport, Guid("16AA5C37-04B2-4E9E-BB28-916A66B91504"), InterfaceType((short) 1)]
    public interface IMapGraphics
    {
        /// <summary>
        /// Only the anchor point is required. bAutoClose defaults to true, and pVector and pSize
        /// default to null, which crosses the boundary as a null interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)]
        Callout CreateCallout([In, MarshalAs(UnmanagedType.Interface)] IMapPoint pPtAnchor, [In] bool bAutoClose = true, [In, MarshalAs(UnmanagedType.Interface)] IDevPoint pVector = null, [In, MarshalAs(UnmanagedType.Interface)] IDevSize pSize = null);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddGraphic([In, MarshalAs(UnmanagedType.Interface)] IGraphicBase pGraphic);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveGraphic([In, MarshalAs(UnmanagedType.Interface)] IGraphicBase pGraphic);
        /// <summary>
        /// Both reordering calls redraw by default. Pass false when reordering several graphics and
        /// redraw once afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BringToFront([In, MarshalAs(UnmanagedType.Interface)] IGraphicBase pGraphic, [In] bool bRedraw = true);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendToBack([In, MarshalAs(UnmanagedType.Interface)] IGraphicBase pGraphic, [In] bool bRedraw = true);
        [DispId(0x6002c005)]
        int GraphicCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// IndexerName exposes this C# indexer under the COM property name GraphicByIndex.
        /// GraphicCount gives the number of entries it can be read with.
        /// </summary>
        [DispId(0x6002c006), IndexerName("GraphicByIndex")]
        IGraphicBase this[[In] int nIndex] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// SpecialName with a get_ prefix declares parameterized COM property getters that C#
        /// cannot express as properties. They are called as ordinary methods, one taking an
        /// IMapPoint and the other a tag string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        IGraphicBase get_GraphicByPosition([In, MarshalAs(UnmanagedType.Interface)] IMapPoint pPosition);
        [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        IGraphicBase get_GraphicByTag([In, MarshalAs(UnmanagedType.BStr)] string bsTag);
    }

    /// <summary>
    /// MakeActions builds a BSTR of actions for a feature, and OnAction receives the same feature
    /// together with an action string and returns a bool. Images supplies an IRasterSet alongside
    /// them.
    /// </summary>
    [Guid("41667FDC-A081-4B5D-A076-65AA280CAE77"), ComImport, TypeLibType((short) 0x180), InterfaceType((short) 1)]
    public interface IMapInfoActionsCustomizer
    {
        [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)]
        string MakeActions([In, MarshalAs(UnmanagedType.Interface)] IFeature pFeature);
        [DispId(0x6002c001)]
        IRasterSet Images { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OnAction([In, MarshalAs(UnmanagedType.Interface)] IFeature pFeature, [In, MarshalAs(UnmanagedType.BStr)] string bsAction);
    }

    /// <summary>
    /// Check takes a feature and returns a bool, Fill writes into a CalloutTab for that feature,
    /// and OnTabAction receives a tab with an action ID string. Title is read as a BSTR string.
    /// </summary>
    [Guid("85572ACF-7A31-445A-8322-7448DA5DE7D5"), ComImport, InterfaceType((short) 1), TypeLibType((short) 0x180)]
    public interface IMapInfoController
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Check([In, MarshalAs(UnmanagedType.Interface)] IFeature pFeature);
        [DispId(0x6002c001)]
        string Title { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fill([In, MarshalAs(UnmanagedType.Interface)] IFeature pFeature, [In, MarshalAs(UnmanagedType.Interface)] CalloutTab pTab);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTabAction([In, MarshalAs(UnmanagedType.Interface)] CalloutTab pTab, [In, MarshalAs(UnmanagedType.BStr)] string bsActionID);
    }

}
