/*
 * A memberless COM interface; casting to it makes the runtime query the object for this Guid.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("EEE50C35-296E-4D4E-996C-E99E86383CD9"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IFeature
    {
    }
}
