/*
 * AddControl receives its argument marshalled as a bare IUnknown, so the C# signature accepts any
 * object and the compiler checks nothing about its type.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("AF3A6D78-1C4E-4650-9170-934AB51914D2"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IControlSet
    {
        void AddControl([In][MarshalAs(UnmanagedType.IUnknown)] object pCtl);
    }
}
