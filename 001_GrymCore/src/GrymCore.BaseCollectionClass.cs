/*
 * Declares a managed class that the runtime binds to a COM class. Through it callers get an
 * iterator over the collection's entries, look up a single entry by a string key, and subscribe to
 * a collection-changed notification. No method has a managed body: each is extern with
 * InternalCall, so the runtime forwards every call to the COM object, and the class keeps no state
 * of its own.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
               	
    /// <summary>
    /// ComSourceInterfaces names _IBaseCollectionEvents as the outgoing event interface; the double
    /// null character ends the list of interface names.
    /// </summary>
    [
        ComImport,
        Guid("f18c3be8-90ac-44d3-8cdd-11ea2aa5aa3d"), 
        ClassInterface(ClassInterfaceType.None),
        ComSourceInterfaces
        (
            "GrymCore._IBaseCollectionEvents\0\0"
        )
    ]
    public class BaseCollectionClass 
      : IBaseCollection, 
        BaseCollection, 
        _IBaseCollectionEvents_Event
    {
                 
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IBaseIterator GetBaseIterator();

                 
        /// <summary>
        /// The key crosses to the COM object as a BSTR.
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IBaseReference FindBase(
            [In, MarshalAs(UnmanagedType.BStr)] string key
        );

                 
        /// <summary>
        /// Together with remove_OnCollectionChanged, this forms the accessor pair of the
        /// OnCollectionChanged event, which is what C# += and -= on that event call.
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void add_OnCollectionChanged(
            _IBaseCollectionEvents_OnCollectionChangedEventHandler handler
        );

                 
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void remove_OnCollectionChanged(
            _IBaseCollectionEvents_OnCollectionChangedEventHandler handler
        );
    }
}
