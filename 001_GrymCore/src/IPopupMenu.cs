/*
 * Derives from IMenu and adds no members, so it is usable only as a typed reference or cast
 * target.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("BA640160-BE0E-4AB1-A3C7-FD33705338E1"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IPopupMenu : IMenu
    {
    }
}
