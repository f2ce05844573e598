/*
 * A layer that can be queried for shapes by rectangle or by int id, each query returning an
 * IPluginShapeCursor. It also exposes a reference scale and two flags, and derives from ILayer.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("F9C9497D-D5AE-4B47-954F-E3D5FD0C0505"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IPluginShapeLayer : ILayer
    {
        /// <summary>
        /// Takes the scale as an int together with a DeviceType, and answers with a bool.
        /// </summary>
        bool CheckLabelVisible([In] int lScale, [In] DeviceType devType);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPluginShapeCursor QueryShapeById([In] int nOID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPluginShapeCursor QueryShapes([In, MarshalAs(UnmanagedType.Interface)] IMapRect pRect);
        int ReferenceScale { get; }
        bool ScalableSymbol { get; }
        bool Selectable { get; }
    }
}
