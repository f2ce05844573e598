namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each event is a pair of add_ and remove_ methods, the form the event provider implements.
    /// </summary>
    [ComEventInterface(typeof(_IGrymControlEditEvents), typeof(_IGrymControlEditEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface _IGrymControlEditEvents_Event
    {
        void add_OnEditChanged(_IGrymControlEditEvents_OnEditChangedEventHandler handler);
        void remove_OnEditChanged(_IGrymControlEditEvents_OnEditChangedEventHandler handler);
        void add_OnKeyDown(_IGrymControlEditEvents_OnKeyDownEventHandler handler);
        void remove_OnKeyDown(_IGrymControlEditEvents_OnKeyDownEventHandler handler);
    }
}
