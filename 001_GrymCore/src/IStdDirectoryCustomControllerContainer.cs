/*
 * Registers and unregisters controller objects, which are passed as plain IUnknown rather than as
 * any specific controller interface.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("C6F3064C-39C8-4394-ADC9-A0920444624C")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStdDirectoryCustomControllerContainer
    {
        void RegisterController([In][MarshalAs(UnmanagedType.IUnknown)] object pVal);
        void UnregisterController([In][MarshalAs(UnmanagedType.IUnknown)] object pVal);
    }
}
