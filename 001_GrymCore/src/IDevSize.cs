/*
 * A memberless COM interface returned by ICallout.GetSize; callers can only hold it as a typed
 * reference.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("1CCBAA7E-A160-4F45-B871-FE44A313F0EB"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IDevSize
    {
    }
}
