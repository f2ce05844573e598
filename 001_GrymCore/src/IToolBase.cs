/*
 * Minimal base contract with only a read-only BSTR Tag; ITool extends it and declares Tag again to
 * keep its vtable layout.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("63E83B7E-B232-47EF-8535-F7C795933E1A")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IToolBase
    {
        [DispId(0x60010000)]
        string Tag { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
