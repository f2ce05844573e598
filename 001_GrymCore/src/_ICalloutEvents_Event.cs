namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each event is a pair of add_ and remove_ methods, the form the event provider implements.
    /// </summary>
    [ComEventInterface(typeof(_ICalloutEvents), typeof(_ICalloutEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface _ICalloutEvents_Event
    {
        void add_OnClose(_ICalloutEvents_OnCloseEventHandler handler);
        void remove_OnClose(_ICalloutEvents_OnCloseEventHandler handler);
        void add_OnButtonAction(_ICalloutEvents_OnButtonActionEventHandler handler);
        void remove_OnButtonAction(_ICalloutEvents_OnButtonActionEventHandler handler);
    }
}
