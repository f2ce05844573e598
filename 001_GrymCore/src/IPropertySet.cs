/*
 * A string-keyed property bag: get_Property returns the value as a VARIANT mapped to object, and
 * set_Property passes a VARIANT under the given name.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// get_Property and set_Property are two plain methods, not an indexed property.
    /// </summary>
    [Guid("70681C34-57C1-495A-B438-CA5E07BDA5DC"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IPropertySet
    {
        /// <summary>
        /// Callers must unbox the result, for example to GrymControlStyle for the button-style
        /// property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Property([In, MarshalAs(UnmanagedType.BStr)] string PropertyName);
        void set_Property([In, MarshalAs(UnmanagedType.BStr)] string PropertyName, [In, MarshalAs(UnmanagedType.Struct)] object Value);
    }
}
