namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of CalloutClass.
    /// </summary>
    [Guid("CC5C8F6E-7648-4D5D-AADB-D04861385483"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, CoClass(typeof(CalloutClass))]
    public interface Callout : ICallout, _ICalloutEvents_Event
    {
    }
}
