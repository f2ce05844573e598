/*
 * Four read-only double bounds, in the slot order MinX, MinY, MaxX, MaxY.
 * IPluginShapeLayer.QueryShapes receives one as its argument.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("857D89E2-0AB0-4599-BA94-8CCBE0B9F874"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IMapRect
    {
        double MinX { get; }
        double MinY { get; }
        double MaxX { get; }
        double MaxY { get; }
    }
}
