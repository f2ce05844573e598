/*
 * COM interface with a single call, SkipCount, which takes an int index and returns an int.
 */
using System;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("8180847E-7ED4-4109-8891-0728E540446B")]
    [ComImport]
    [TypeLibType((short)0x180)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStdDirectoryQuickFilter
    {
        int SkipCount([In] int nIndex);
    }
}
