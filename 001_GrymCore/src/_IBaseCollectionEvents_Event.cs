namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each event is a pair of add_ and remove_ methods, the form the event provider implements.
    /// </summary>
    [ComEventInterface(typeof(_IBaseCollectionEvents), typeof(_IBaseCollectionEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface _IBaseCollectionEvents_Event
    {
        void add_OnCollectionChanged(_IBaseCollectionEvents_OnCollectionChangedEventHandler handler);
        void remove_OnCollectionChanged(_IBaseCollectionEvents_OnCollectionChangedEventHandler handler);
    }
}
