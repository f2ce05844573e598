/*
 * Receives four frame-view notifications, activate, deactivate, and before and after a view-mode
 * change, and forwards each one to the matching delegate field. The event provider creates one
 * helper per add_ call, stores the Advise cookie in it, and sets only the delegate for that event.
 * On any given helper, the other three callbacks therefore find a null delegate and return without
 * effect. The fields are public so the provider can fill them after construction and read the
 * cookie back for Unadvise.
 */
namespace GrymCore
{
    using System.Runtime.InteropServices;

    // Helper class that barely implements _IBaseViewFrameEvents
    // This class does very little except provide a hook for our
    // event implementation.

    [
    ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FHidden)
    ]
    public sealed class _IBaseViewFrameEvents_SinkHelper : _IBaseViewFrameEvents
    {
        // delegate that we really call
                //
        public _IBaseViewFrameEvents_OnActivateEventHandler m_OnActivateDelegate;
        // delegate that we really call
                //
        public _IBaseViewFrameEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
        // delegate that we really call
                //
        public _IBaseViewFrameEvents_OnBeforeViewModeChangeEventHandler m_OnBeforeViewModeChangeDelegate;
        // delegate that we really call
                //
        public _IBaseViewFrameEvents_OnAfterViewModeChangeEventHandler m_OnAfterViewModeChangeDelegate;
        // connection cookie
                //
        public int m_dwCookie;

                /// <summary>
                /// The null check matters because a helper created for a different event leaves
                /// this delegate null.
                /// </summary>
                public void OnActivate()
        {
            if (null != m_OnActivateDelegate) 
            {
                m_OnActivateDelegate();
                return;
            }
        }
        
                public void OnDeactivate()
        {
            if (null != m_OnDeactivateDelegate) 
            {
                m_OnDeactivateDelegate();
                return;
            }
        }
        
                /// <summary>
                /// newVal is passed to the handler as is; for example,
                /// BaseFrameViewModePrintPreview arrives as 2.
                /// </summary>
                public void OnBeforeViewModeChange(BaseFrameViewMode newVal)
        {
            if (null != m_OnBeforeViewModeChangeDelegate) 
            {
                m_OnBeforeViewModeChangeDelegate(newVal);
                return;
            }
        }
        
                public void OnAfterViewModeChange(BaseFrameViewMode newVal)
        {
            if (null != m_OnAfterViewModeChangeDelegate) 
            {
                m_OnAfterViewModeChangeDelegate(newVal);
                return;
            }
        }

        // constructor
                internal _IBaseViewFrameEvents_SinkHelper()
        {
            // The cookie stays 0 until add_ stores the one returned by Advise, and remove_ or
            // Dispose later passes it to Unadvise.
            m_dwCookie = 0;
            m_OnActivateDelegate = null;
            m_OnDeactivateDelegate = null;
            m_OnBeforeViewModeChangeDelegate = null;
            m_OnAfterViewModeChangeDelegate = null;
        }

    }


}
