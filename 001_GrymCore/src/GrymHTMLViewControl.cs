namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface returned by IGrymObjectFactory3.CreateGrymHTMLViewControl.
    /// </summary>
    [Guid("47CB1B63-48F0-4313-8FE8-8F1FDA107E84"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface GrymHTMLViewControl : _IGrymHTMLViewControlEvents_Event
    {
    }
}
