/*
 * Two read-only int getters, X then Y; ICallout.GetVector and IGrymObjectFactory.CreateDevPoint
 * both return this type.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("4C7EA1AC-9365-4E79-9912-17458E2AAC22"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IDevPoint
    {
        int X { get; }
        int Y { get; }
    }
}
