namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the root object handed to IGrymPlugin.Initialize.
    /// </summary>
    [Guid("17A993F0-59E9-4CDB-A1C0-5FD2345C362A"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface Grym
    {
    }
}
