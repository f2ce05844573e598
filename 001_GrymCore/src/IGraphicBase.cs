/*
 * Common contract for graphics: a read-write BSTR Tag, a bounding rectangle computed for a given
 * IMapDevice, a map-point hit test and an OnRemove notification.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("EF97CB1E-A397-45BE-990B-981414BD0962"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGraphicBase
    {
        /// <summary>
        /// The getter and the setter occupy two vtable slots, getter first.
        /// </summary>
        string Tag { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [return: MarshalAs(UnmanagedType.Interface)]
        IDevRect GetBoundRect([In, MarshalAs(UnmanagedType.Interface)] IMapDevice pDevice);
        bool IsMapPointInside([In, MarshalAs(UnmanagedType.Interface)] IMapPoint pPos);
        void OnRemove();
    }
}
