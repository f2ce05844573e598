/*
 * Binds a managed class to a COM callout tab whose content is addressed by element IDs. Style
 * attributes are read and written per element and attribute name, and EnsureVisible is called with
 * an element ID. As with the callout class, each member is extern with InternalCall and is
 * forwarded by the runtime. Three events are exposed through add/remove accessor pairs: action,
 * destruction and left mouse button click.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
               	
    [
        ComImport,
        Guid("21d331f9-7cc2-4bf9-a105-13b724a7d6c1"), 
        ClassInterface(ClassInterfaceType.None),
        ComSourceInterfaces
        (
            "GrymCore._ICalloutTabEvents\0\0"
        )
    ]
    public class CalloutTabClass 
      : ICalloutTab, 
        CalloutTab, 
        _ICalloutTabEvents_Event
    {
                 
        /// <summary>
        /// SpecialName marks get_ and set_ as the accessors of an indexed StyleAttribute property,
        /// keyed first by element ID and then by attribute name.
        /// </summary>
        [
            SpecialName,
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_StyleAttribute(
            [
                In,
                MarshalAs(UnmanagedType.BStr)
            ] 
            string bsElementID,
            [
                In,
                MarshalAs(UnmanagedType.BStr)
            ] 
            string bsAttrName
        );

                 
        /// <summary>
        /// The value comes last, after the two keys, as in any indexed property setter; all three
        /// strings cross as BSTRs.
        /// </summary>
        [
            SpecialName,
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void set_StyleAttribute(
            [
                In,
                MarshalAs(UnmanagedType.BStr)
            ] 
            string bsElementID,
            [
                In,
                MarshalAs(UnmanagedType.BStr)
            ] 
            string bsAttrName,
            [
                In,
                MarshalAs(UnmanagedType.BStr)
            ] 
            string pVal
        );

                 
        /// <summary>
        /// Takes only an element ID, the same ID used as the first key of StyleAttribute.
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void EnsureVisible(
            [
                In,
                MarshalAs(UnmanagedType.BStr)
            ] 
            string bsElementID
        );

                 
        /// <summary>
        /// Each of the three events has its own add_/remove_ pair, and C# += and -= on an event
        /// call that pair.
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void add_OnAction(
            _ICalloutTabEvents_OnActionEventHandler handler
        );

                 
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void remove_OnAction(
            _ICalloutTabEvents_OnActionEventHandler handler
        );

                 
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void add_OnDestroyed(
            _ICalloutTabEvents_OnDestroyedEventHandler handler
        );

                 
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void remove_OnDestroyed(
            _ICalloutTabEvents_OnDestroyedEventHandler handler
        );

                 
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void add_OnLeftMouseButtonClick(
            _ICalloutTabEvents_OnLeftMouseButtonClickEventHandler handler
        );

                 
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void remove_OnLeftMouseButtonClick(
            _ICalloutTabEvents_OnLeftMouseButtonClickEventHandler handler
        );
    }
}
