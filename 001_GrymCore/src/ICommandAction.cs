/*
 * Declares a single parameterless OnCommand callback, so the implementer receives the call without
 * any context arguments.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("F71A753A-2557-42A8-B67E-38B6C4BFBCF4"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ICommandAction
    {
        void OnCommand();
    }
}
