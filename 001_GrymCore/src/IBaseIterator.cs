/*
 * A memberless COM interface returned by IBaseCollection.GetBaseIterator, so callers can only hold
 * it as a typed reference or cast it.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("715777A3-08A6-43DB-972E-F8CBC447BFDB"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IBaseIterator
    {
    }
}
