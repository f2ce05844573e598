namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of CalloutTabClass.
    /// </summary>
    [Guid("8F5D7DC9-9A06-47B8-B556-677A801C1825"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, CoClass(typeof(CalloutTabClass))]
    public interface CalloutTab : ICalloutTab, _ICalloutTabEvents_Event
    {
    }
}
