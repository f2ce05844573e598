/*
 * Declares a single COM method that takes a message code and two parameters, all as 32-bit int,
 * and returns a bool.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("003967F6-D705-47B6-AC54-E3A69AAD3877"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IActiveElement
    {
        bool ProcessMessage([In] int message, [In] int wParam, [In] int lParam);
    }
}
