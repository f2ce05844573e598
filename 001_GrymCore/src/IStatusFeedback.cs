/*
 * Imports a memberless COM interface that the key-down events in this library pass to handlers as
 * an opaque reference.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("A129BE1C-CCD9-4CFE-88C6-9F57CA25D155"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IStatusFeedback
    {
    }
}
