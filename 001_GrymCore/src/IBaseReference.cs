/*
 * A memberless COM interface returned by IBaseCollection.FindBase; callers can only hold the
 * result as a typed reference or cast it.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("71B248A3-65DE-4494-9B8E-4E6FC7E425E8"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IBaseReference
    {
    }
}
