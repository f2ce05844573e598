/*
 * A memberless COM interface; casting to it makes the runtime query the object for this Guid.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("DA4E7D6D-2270-47B6-ACF9-3BF04849C65D"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IMapInfoLayer
    {
    }
}
