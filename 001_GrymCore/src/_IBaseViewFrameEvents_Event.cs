/*
 * Presents the view frame's four COM events to managed code as add and remove method pairs. The
 * ComEventInterface attribute ties this interface to the dispatch interface and to the provider
 * type that connects each added delegate to the source's connection point.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each event is a pair of add_ and remove_ methods, the form the event provider implements.
    /// </summary>
    [ComEventInterface(typeof(_IBaseViewFrameEvents), typeof(_IBaseViewFrameEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface _IBaseViewFrameEvents_Event
    {
        void add_OnActivate(_IBaseViewFrameEvents_OnActivateEventHandler handler);
        void remove_OnActivate(_IBaseViewFrameEvents_OnActivateEventHandler handler);
        void add_OnDeactivate(_IBaseViewFrameEvents_OnDeactivateEventHandler handler);
        void remove_OnDeactivate(_IBaseViewFrameEvents_OnDeactivateEventHandler handler);
        /// <summary>
        /// The before and after view-mode changes are separate events, each with its own add and
        /// remove pair.
        /// </summary>
        void add_OnBeforeViewModeChange(_IBaseViewFrameEvents_OnBeforeViewModeChangeEventHandler handler);
        void remove_OnBeforeViewModeChange(_IBaseViewFrameEvents_OnBeforeViewModeChangeEventHandler handler);
        void add_OnAfterViewModeChange(_IBaseViewFrameEvents_OnAfterViewModeChangeEventHandler handler);
        void remove_OnAfterViewModeChange(_IBaseViewFrameEvents_OnAfterViewModeChangeEventHandler handler);
    }
}
