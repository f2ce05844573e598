/*
 * Returned by IPluginShapeLayer.QueryShapes and QueryShapeById. Next takes an IShapeFill and
 * returns a bool, and the getters expose fill, line, marker and text symbols, a label with its
 * anchor, and a ShapeInfo string.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("F459FBB4-E45C-472F-90FA-94C5BDDD5A2C"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IPluginShapeCursor
    {
        /// <summary>
        /// The members are declared in alphabetical order, which fixes their vtable slots;
        /// inserting a member shifts every later slot.
        /// </summary>
        IFillSymbol FillSymbol { [return: MarshalAs(UnmanagedType.Interface)] get; }
        string Label { [return: MarshalAs(UnmanagedType.BStr)] get; }
        IMapPoint LabelAnchor { [return: MarshalAs(UnmanagedType.Interface)] get; }
        ILineSymbol LineSymbol { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IMarkerSymbol MarkerSymbol { [return: MarshalAs(UnmanagedType.Interface)] get; }
        bool Next([In, MarshalAs(UnmanagedType.Interface)] IShapeFill pShape);
        string ShapeInfo { [return: MarshalAs(UnmanagedType.BStr)] get; }
        ITextSymbol TextSymbol { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
