/*
 * Derives from IMarkerSymbol and adds no members; IGrymObjectFactory.CreateRasterMarkerSymbol
 * returns it.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("42B26FC4-4E39-4B99-86CC-1E299F957B3A"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IRasterMarkerSymbol : IMarkerSymbol
    {
    }
}
