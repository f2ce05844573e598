/*
 * Imports a COM interface for filling a shape: SetOID takes an object id, AddComponent adds data
 * under a dimension, and AddPoint adds an X, Y pair.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("37417371-65F3-477C-A2C3-C1C5B1306A33"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IShapeFill
    {
        void SetOID([In] int nOID);
        void AddComponent([In] ComponentDimension nDim, [In, MarshalAs(UnmanagedType.Struct)] object vtData);
        void AddPoint([In] double nX, [In] double nY);
    }
}
