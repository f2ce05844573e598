/*
 * Extends IGraphicBase with Draw and Print, each of which is handed the IMapDevice to render onto.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("A52ED8CF-04B1-4CC9-84A3-51DB135ACBF7"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGraphicCustom : IGraphicBase
    {
        /// <summary>
        /// Draw and Print share one signature, so only their declaration order tells their slots
        /// apart.
        /// </summary>
        void Draw([In, MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice);
        void Print([In, MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice);
    }
}
