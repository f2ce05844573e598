/*
 * Collects filter objects for a directory query; AddFilter takes each filter as IUnknown, so this
 * declaration does not fix its interface.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("747C4429-69BC-4421-9841-4140CEFECE3D")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStdDirectoryQueryCustomize
    {
        void AddFilter([In][MarshalAs(UnmanagedType.IUnknown)] object pFilter);
    }
}
