/*
 * Declares a COM layer collection that adds and removes ILayer objects and finds one by its tag
 * string. It also maps an IGrymLayer to its IMapInfoLayer.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("0F3D6150-F7AF-4738-9841-72898462E96E"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ILayerCollection
    {
        void AddLayer([In, MarshalAs(UnmanagedType.Interface)] ILayer pVal);
        void RemoveLayer([In, MarshalAs(UnmanagedType.Interface)] ILayer pVal);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer FindLayer([In, MarshalAs(UnmanagedType.BStr)] string bsTag);

        /// <summary>
        /// IndexerName keeps the COM property name MapInfoLayer, while C# callers write
        /// collection[grymLayer]. The key type is IGrymLayer, not the ILayer used by the methods
        /// above.
        /// </summary>
        [IndexerName("MapInfoLayer"), DispId(0x60010003)]
        IMapInfoLayer this[[In, MarshalAs(UnmanagedType.Interface)] IGrymLayer pLayer] { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
