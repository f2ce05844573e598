/*
 * Imports a COM interface that adds no members to ILineSymbol, so it serves only as a distinct
 * GUID to query for.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C4D2E854-B6F6-4FED-BCE0-2BAC5260331D"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ISimpleLineSymbol : ILineSymbol
    {
    }
}
