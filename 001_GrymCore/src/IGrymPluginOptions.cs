/*
 * Declares a COM interface with a single method, OptionDialog, which takes no arguments and
 * returns a bool.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("A8098FA0-A4BD-433E-93A6-BD05A1C6F288"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGrymPluginOptions
    {
        bool OptionDialog();
    }
}
