/*
 * Six read-only int getters: the four bounds, then Width and Height as separate values.
 * IGraphicBase.GetBoundRect returns this type.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("DCEB0BEF-48B3-492E-AE56-E69B718FAB03"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IDevRect
    {
        int MinX { get; }
        int MinY { get; }
        int MaxX { get; }
        int MaxY { get; }
        int Width { get; }
        int Height { get; }
    }
}
