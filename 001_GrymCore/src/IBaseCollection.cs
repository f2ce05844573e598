/*
 * Offers two ways into a base collection, each returning an interface pointer: GetBaseIterator to
 * walk it and FindBase to look up an entry by BSTR key. It shares its Guid with BaseCollection,
 * which inherits it together with the event interface.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interface of BaseCollection; the members match BaseCollectionClass.
    /// </summary>
    [Guid("905C8DB2-5D2B-4E92-8566-8E21E99DEF16"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IBaseCollection
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IBaseIterator GetBaseIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBaseReference FindBase([In, MarshalAs(UnmanagedType.BStr)] string key);
    }
}
