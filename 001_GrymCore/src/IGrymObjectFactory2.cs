/*
 * Adds CreateGrymControl to the base factory. The GrymControlType argument crosses as its
 * underlying int, and the call returns an IGrymControl.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("1F946612-0EF0-4B91-B3B9-365C9E6EA37F"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGrymObjectFactory2 : IGrymObjectFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IGrymControl CreateGrymControl([In] GrymControlType nType);
    }
}
