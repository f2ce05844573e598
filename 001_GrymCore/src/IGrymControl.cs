/*
 * A memberless COM interface returned by IGrymObjectFactory2.CreateGrymControl, held only as a
 * typed reference.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("AE21BF83-7C63-4B95-9212-932772546B0B"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGrymControl
    {
    }
}
