namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each event is a pair of add_ and remove_ methods, the form the event provider implements.
    /// </summary>
    [ComEventInterface(typeof(_ICalloutTabEvents), typeof(_ICalloutTabEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface _ICalloutTabEvents_Event
    {
        void add_OnAction(_ICalloutTabEvents_OnActionEventHandler handler);
        void remove_OnAction(_ICalloutTabEvents_OnActionEventHandler handler);
        void add_OnDestroyed(_ICalloutTabEvents_OnDestroyedEventHandler handler);
        void remove_OnDestroyed(_ICalloutTabEvents_OnDestroyedEventHandler handler);
        void add_OnLeftMouseButtonClick(_ICalloutTabEvents_OnLeftMouseButtonClickEventHandler handler);
        void remove_OnLeftMouseButtonClick(_ICalloutTabEvents_OnLeftMouseButtonClickEventHandler handler);
    }
}
