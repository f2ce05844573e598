/*
 * Declares a COM legend that takes ILegendItem objects through AddElement and drops them through
 * RemoveElement; neither call returns a value.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("D29EEA28-E455-4057-AAEA-8BD472406A8C"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ILegend
    {
        void AddElement([In, MarshalAs(UnmanagedType.Interface)] ILegendItem pVal);
        void RemoveElement([In, MarshalAs(UnmanagedType.Interface)] ILegendItem pVal);
    }
}
