/*
 * Imports a COM interface that adds no members to IFillSymbol, so it serves only as a distinct
 * GUID to query for.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("FB4E565B-F76D-4C03-B848-28A4BD7ED3DB"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ISimpleFillSymbol : IFillSymbol
    {
    }
}
