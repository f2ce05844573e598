/*
 * Reads and writes a named style attribute of an element identified by ID inside the tab, and
 * scrolls such an element into view. Every argument is a BSTR, so swapped arguments still compile.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interface of CalloutTab; StyleAttribute is two methods, as in CalloutTabClass.
    /// </summary>
    [Guid("8F5D7DC9-9A06-47B8-B556-677A801C1825"), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ICalloutTab
    {
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_StyleAttribute([In, MarshalAs(UnmanagedType.BStr)] string bsElementID, [In, MarshalAs(UnmanagedType.BStr)] string bsAttrName);
        /// <summary>
        /// The new value comes last, after the same element ID and attribute name that
        /// get_StyleAttribute takes.
        /// </summary>
        [SpecialName]
        void set_StyleAttribute([In, MarshalAs(UnmanagedType.BStr)] string bsElementID, [In, MarshalAs(UnmanagedType.BStr)] string bsAttrName, [In, MarshalAs(UnmanagedType.BStr)] string pVal);
        void EnsureVisible([In, MarshalAs(UnmanagedType.BStr)] string bsElementID);
    }
}
