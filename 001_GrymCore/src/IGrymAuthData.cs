/*
 * A memberless COM interface; casting to it makes the runtime query the object for this Guid.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("030FD1F3-6C4F-4E96-B078-209760460D66"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGrymAuthData
    {
    }
}
