namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of BaseCollectionClass.
    /// </summary>
    [Guid("905C8DB2-5D2B-4E92-8566-8E21E99DEF16"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, CoClass(typeof(BaseCollectionClass))]
    public interface BaseCollection : IBaseCollection, _IBaseCollectionEvents_Event
    {
    }
}
