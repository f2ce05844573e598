/*
 * A memberless COM interface; casting to it makes the runtime query the object for this Guid.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("D0B49DEA-959A-4C42-8185-EA015A0F18BD"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ICriteriaSet
    {
    }
}
