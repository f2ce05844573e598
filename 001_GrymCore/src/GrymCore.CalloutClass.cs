/*
 * Binds a managed class to a COM callout object. Its placement is read as an anchor point on the
 * map plus a device-space vector and size, and it owns buttons and titled tabs. Every member is
 * extern with InternalCall, so the runtime forwards each call to the COM object and the class
 * holds no state. Buttons are added by standard type, from one raster, or as two-state check
 * buttons. Tabs are added, inserted after an existing tab, or removed. Notifications arrive
 * through the OnClose and OnButtonAction add/remove accessor pairs.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
               	
    /// <summary>
    /// ComSourceInterfaces lists _ICalloutEvents as the source interface whose notifications back
    /// the two events declared below.
    /// </summary>
    [
        ComImport,
        Guid("e962b211-3fab-4e0e-a477-079b19d7b6bc"), 
        ClassInterface(ClassInterfaceType.None),
        ComSourceInterfaces
        (
            "GrymCore._ICalloutEvents\0\0"
        )
    ]
    public class CalloutClass 
      : ICallout, 
        Callout, 
        _ICalloutEvents_Event
    {
                 
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMapPoint GetAnchor();

                 
        /// <summary>
        /// Unlike GetAnchor, which gives a map point, this and GetSize return device-space values.
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDevPoint GetVector();

                 
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDevSize GetSize();

                 
        /// <summary>
        /// Takes a point in map space, the same space as GetAnchor, not a device point.
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern bool IsMapPointInside(
            [
                In, 
                MarshalAs(UnmanagedType.Interface)
            ] 
            IMapPoint pPt
        );

                 
        /// <summary>
        /// The kind of button comes from CalloutStandardButtonType: Close is 1 and Lock is 2.
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern int AddStandardButton(
            [
                In
            ] 
            CalloutStandardButtonType nType
        );

                 
        /// <summary>
        /// Takes a single raster for the normal look; a two-state button goes through
        /// AddCheckButton instead.
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern int AddButton(
            [
                In, 
                MarshalAs(UnmanagedType.Interface)
            ] 
            IRaster pBmpNormal
        );

                 
        /// <summary>
        /// Only the normal raster is required. Omitted arguments pass null for the checked raster
        /// and false for the initial state, so AddCheckButton(img) is the same call as
        /// AddCheckButton(img, null, false).
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern int AddCheckButton(
            [
                In, 
                MarshalAs(UnmanagedType.Interface)
            ] 
            IRaster pBmpNormal, 
            [
                In, 
                MarshalAs(UnmanagedType.Interface)
            ] 
            IRaster pBmpChecked = null,
            [
                In
            ] 
            bool bInitiallyChecked = false
        );

                 
        /// <summary>
        /// The title goes as a BSTR, and the new tab comes back as a CalloutTab interface, which
        /// CalloutTabClass implements.
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CalloutTab AddTab(
            [
                In, 
                MarshalAs(UnmanagedType.BStr)
            ] 
            string tabTitle
        );

                 
        /// <summary>
        /// Takes a tab object, not a title, so keep the CalloutTab returned by AddTab or InsertTab
        /// to be able to remove it later.
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern bool RemoveTab(
            [
                In, 
                MarshalAs(UnmanagedType.Interface)
            ] 
            CalloutTab pTab
        );

                 
        /// <summary>
        /// Argument order is the existing tab to insert after, then the title of the new tab.
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CalloutTab InsertTab(
            [
                In, 
                MarshalAs(UnmanagedType.Interface)
            ] 
            CalloutTab pAfterTab,
            [
                In, 
                MarshalAs(UnmanagedType.BStr)
            ] 
            string tabTitle
        );

                 
        /// <summary>
        /// With remove_OnClose, this forms the OnClose event accessors that C# += and -= route to.
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void add_OnClose(
            _ICalloutEvents_OnCloseEventHandler handler
        );

                 
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void remove_OnClose(
            _ICalloutEvents_OnCloseEventHandler handler
        );

                 
        /// <summary>
        /// With remove_OnButtonAction, this forms the OnButtonAction event accessors.
        /// </summary>
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void add_OnButtonAction(
            _ICalloutEvents_OnButtonActionEventHandler handler
        );

                 
        [
            MethodImplAttribute (MethodImplOptions.InternalCall)
        ]
        public virtual extern void remove_OnButtonAction(
            _ICalloutEvents_OnButtonActionEventHandler handler
        );
    }
}
