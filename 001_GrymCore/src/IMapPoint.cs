/*
 * Two read-only double getters, X then Y. CreateMapPoint builds one, and the hit-test calls take
 * one as their argument.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("867B5EA2-ACFE-4FFB-A592-3921F21E1F77"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IMapPoint
    {
        double X { get; }
        double Y { get; }
    }
}
