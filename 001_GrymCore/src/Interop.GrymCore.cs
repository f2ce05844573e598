/*
 * Turns COM connection-point events into .NET delegate subscriptions for the GrymCore event
 * interfaces. Each event provider keeps the connection point container given to its constructor
 * and looks up the connection point lazily, on the first add. Every add creates a fresh sink
 * helper, advises it, and stores the cookie and that one handler on the helper; the sink helpers
 * implement the COM event interface and forward each callback to their delegate only when it is
 * set. A remove drops the first matching sink and releases the connection point once the list
 * empties, Dispose unadvises whatever remains, and all three steps run under lock(this) on the
 * provider. Warning 1591, about public members without XML documentation, is off for the file and
 * restored at its end.
 */
#pragma warning disable 1591

namespace GrymCore
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// _IGrymHTMLViewControlEvents_EventProvider
    /// </summary>
    internal sealed class _IGrymHTMLViewControlEvents_EventProvider : GrymCore._IGrymHTMLViewControlEvents_Event, 
        System.IDisposable
    {

        /// <summary>
        /// Init asks this container for the connection point whenever m_ConnectionPoint is null, so
        /// the container is kept for the provider's whole life, including after the last handler is
        /// removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add, in subscription order, with helpers for all
        /// five events mixed in one list. It is null before the first add and is set back to null
        /// when the last helper is removed or on Dispose, which is why remove checks it before
        /// reading Count.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no sink is currently advised: every add tests it to decide whether Init must
        /// run, and Dispose tests it to decide whether there is anything to unadvise.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from the add methods, with the lock held and m_ConnectionPoint null, so a
        /// list that still holds advised helpers is never replaced.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The 16 bytes build the interface identifier passed as riid to FindConnectionPoint;
            // the Guid(byte[]) constructor needs exactly 16 bytes and throws on any other length.
            System.Guid tempRIID = new System.Guid(new byte[] {
                    43,
                    46,
                    127,
                    102,
                    217,
                    125,
                    137,
                    78,
                    154,
                    181,
                    107,
                    9,
                    92,
                    14,
                    193,
                    112});
            // A failing HRESULT from the container surfaces as an exception here, so
            // m_ConnectionPoint stays null and the calling add stops before any sink is advised.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempRIID, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
            // A fresh list goes with the freshly found connection point, so every cookie in the
            // list was issued by the current m_ConnectionPoint.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Adding the same delegate twice creates two sinks with two cookies, so it is then called
        /// twice per event and has to be removed twice.
        /// </summary>
        public void add_OnLink(_IGrymHTMLViewControlEvents_OnLinkEventHandler handler)
        {
            // Locking the provider itself serializes adds, removes and Dispose on this instance,
            // so Init, the list and the connection point change together.
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // There is one sink per handler rather than one shared sink, so each subscription
                // has its own cookie and can be unadvised on its own.
                GrymCore._IGrymHTMLViewControlEvents_SinkHelper tempSinkHelper = new GrymCore._IGrymHTMLViewControlEvents_SinkHelper();
                int tempCookie = 0;
                // Advise registers the sink with the COM object and yields the cookie. If Advise
                // throws, nothing is added to the list, so remove and Dispose never see a sink
                // without a cookie.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                // Unadvise accepts only this cookie, so it is kept on the helper that remove and
                // Dispose look up later.
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnLinkDelegate = handler;
                // Holding the helper in the list keeps it reachable for remove and Dispose.
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Scans from the start, drops the first sink whose OnLink delegate equals the handler, and
        /// stops. A handler that was never added, or a call made after Dispose, changes nothing.
        /// </summary>
        public void remove_OnLink(_IGrymHTMLViewControlEvents_OnLinkEventHandler handler)
        {
            lock (this)
            {
                // Null before the first add, after the last sink was removed, and after Dispose.
                if ((this.m_aEventSinkHelpers != null))
                {
                    // Count is read once, before any removal. The loop breaks right after
                    // RemoveAt, so the shrinking list is never indexed with this stale count.
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    // With an empty list there is nothing to scan.
                    if ((0 < tempCount))
                    {
                        for (; (i < tempCount); i = (i + 1))
                        {
                            GrymCore._IGrymHTMLViewControlEvents_SinkHelper tempSinkHelper = ((GrymCore._IGrymHTMLViewControlEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            // Sinks made for other events have a null OnLink slot and are skipped.
                            // Two delegates are equal when they have the same targets and methods,
                            // so a new delegate built from the same method and object also
                            // matches.
                            if (((tempSinkHelper.m_OnLinkDelegate != null) 
                                        && tempSinkHelper.m_OnLinkDelegate.Equals(handler)))
                            {
                                // The helper is taken off the list before Unadvise runs.
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // Unadvise uses the cookie saved when this sink was advised.
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // tempCount still holds the count from before RemoveAt, so 1 here
                                // means the list is now empty. Example: with one OnLink sink and
                                // one OnButton sink, removing OnLink sees 2 and keeps the
                                // connection point; removing OnButton afterwards sees 1 and
                                // releases it.
                                if ((tempCount == 1))
                                {
                                    // Drops this wrapper's reference on the connection point. The
                                    // next add finds m_ConnectionPoint null and calls Init to look
                                    // it up again.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // Nulling the list as well leaves the provider in the same
                                    // state it had before its first add.
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Each call removes only one sink, even if the handler was added
                                // several times.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Init runs here only if no sink of any event is advised at the moment, not merely when no
        /// OnButton sink exists.
        /// </summary>
        public void add_OnButton(_IGrymHTMLViewControlEvents_OnButtonEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                GrymCore._IGrymHTMLViewControlEvents_SinkHelper tempSinkHelper = new GrymCore._IGrymHTMLViewControlEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only the OnButton slot of this new helper is filled in.
                tempSinkHelper.m_OnButtonDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Checks only each sink's OnButton slot, so sinks subscribed to other events are never
        /// touched here.
        /// </summary>
        public void remove_OnButton(_IGrymHTMLViewControlEvents_OnButtonEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < tempCount))
                    {
                        for (; (i < tempCount); i = (i + 1))
                        {
                            GrymCore._IGrymHTMLViewControlEvents_SinkHelper tempSinkHelper = ((GrymCore._IGrymHTMLViewControlEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            // Example: the list holds an OnLink sink A, then OnButton sinks B and
                            // C, both holding handler h. remove_OnButton(h) reads tempCount 3,
                            // skips A at i 0, matches B at i 1, removes and unadvises B, and
                            // leaves C subscribed.
                            if (((tempSinkHelper.m_OnButtonDelegate != null) 
                                        && tempSinkHelper.m_OnButtonDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // While other sinks remain, the connection point stays in place
                                // for them.
                                if ((tempCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sinks for every event share this one connection point and this one list, so a left-click
        /// sink added here is also unadvised by Dispose together with the others.
        /// </summary>
        public void add_OnLeftMouseButtonClick(_IGrymHTMLViewControlEvents_OnLeftMouseButtonClickEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                GrymCore._IGrymHTMLViewControlEvents_SinkHelper tempSinkHelper = new GrymCore._IGrymHTMLViewControlEvents_SinkHelper();
                int tempCookie = 0;
                // If the connection point refuses the sink, Advise throws, the lock is released,
                // and the list is left unchanged.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnLeftMouseButtonClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Follows the same first-match, single-removal rule as remove_OnLink.
        /// </summary>
        public void remove_OnLeftMouseButtonClick(_IGrymHTMLViewControlEvents_OnLeftMouseButtonClickEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < tempCount))
                    {
                        for (; (i < tempCount); i = (i + 1))
                        {
                            GrymCore._IGrymHTMLViewControlEvents_SinkHelper tempSinkHelper = ((GrymCore._IGrymHTMLViewControlEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((tempSinkHelper.m_OnLeftMouseButtonClickDelegate != null) 
                                        && tempSinkHelper.m_OnLeftMouseButtonClickDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // The connection point is released only when the removed sink was
                                // the last sink of any event, not just the last left-click sink.
                                if ((tempCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A call after Dispose starts a new subscription, because Dispose leaves m_ConnectionPoint
        /// null and this check then runs Init again.
        /// </summary>
        public void add_OnRightMouseButtonClick(_IGrymHTMLViewControlEvents_OnRightMouseButtonClickEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                GrymCore._IGrymHTMLViewControlEvents_SinkHelper tempSinkHelper = new GrymCore._IGrymHTMLViewControlEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnRightMouseButtonClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// A null handler never matches: sinks with a null slot are skipped, and a non-null
        /// delegate never equals null.
        /// </summary>
        public void remove_OnRightMouseButtonClick(_IGrymHTMLViewControlEvents_OnRightMouseButtonClickEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < tempCount))
                    {
                        for (; (i < tempCount); i = (i + 1))
                        {
                            GrymCore._IGrymHTMLViewControlEvents_SinkHelper tempSinkHelper = ((GrymCore._IGrymHTMLViewControlEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((tempSinkHelper.m_OnRightMouseButtonClickDelegate != null) 
                                        && tempSinkHelper.m_OnRightMouseButtonClickDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if ((tempCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hit-test handlers follow the same lazy Init and per-handler sink rules as the other add
        /// methods.
        /// </summary>
        public void add_OnHitTest(_IGrymHTMLViewControlEvents_OnHitTestEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                GrymCore._IGrymHTMLViewControlEvents_SinkHelper tempSinkHelper = new GrymCore._IGrymHTMLViewControlEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnHitTestDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// If no sink matches, the list and the connection point are left as they were.
        /// </summary>
        public void remove_OnHitTest(_IGrymHTMLViewControlEvents_OnHitTestEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < tempCount))
                    {
                        for (; (i < tempCount); i = (i + 1))
                        {
                            GrymCore._IGrymHTMLViewControlEvents_SinkHelper tempSinkHelper = ((GrymCore._IGrymHTMLViewControlEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((tempSinkHelper.m_OnHitTestDelegate != null) 
                                        && tempSinkHelper.m_OnHitTestDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if ((tempCount == 1))
                                {
                                    // Reached only when this hit-test sink was the single entry
                                    // left in the list.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only stores the container; no COM call happens until the first add.
        /// </summary>
        public _IGrymHTMLViewControlEvents_EventProvider(object container)
        : base()
        {
            // The cast throws InvalidCastException when container does not implement
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Unadvises every sink still subscribed and releases the connection point.
        /// </summary>
        public void Dispose()
        {
            // Takes the same lock as add and remove, so a dispose cannot interleave with a
            // subscription change.
            lock (this)
            {
                // A provider that was never used, was emptied by removes, or was already disposed
                // has no connection point, so a second Dispose does nothing inside the lock.
                if ((this.m_ConnectionPoint != null))
                {
                    // Unadvises each remaining sink with its own cookie, whatever event it was
                    // made for. The loop does not change the list, which foreach over an ArrayList
                    // requires.
                    foreach (GrymCore._IGrymHTMLViewControlEvents_SinkHelper tempSinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                    }
                    // The connection point is released only after every cookie on it has been
                    // unadvised.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    // Restores the pre-subscription state, so a later add would call Init again.
                    this.m_aEventSinkHelpers = null;
                }
            }
            // Runs even when there was nothing to release.
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// _ICalloutEvents_SinkHelper
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _ICalloutEvents_SinkHelper : GrymCore._ICalloutEvents
    {

        /// <summary>
        /// Stays null unless a handler is assigned, and OnClose then does nothing.
        /// </summary>
        public GrymCore._ICalloutEvents_OnCloseEventHandler m_OnCloseDelegate = null;
        /// <summary>
        /// Holds the cookie from Advise for this sink, and stays 0 until the code that advises the
        /// helper stores it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// OnButtonAction reads this slot, which is independent of the close slot.
        /// </summary>
        public GrymCore._ICalloutEvents_OnButtonActionEventHandler m_OnButtonActionDelegate = null;
        /// <summary>
        /// The COM source calls this method; it forwards to the delegate with no arguments.
        /// </summary>
        public void OnClose()
        {
            if ((m_OnCloseDelegate != null))
            {
                m_OnCloseDelegate();
            }
        }

        /// <summary>
        /// buttonIndex is passed through unchanged, with no range check made here.
        /// </summary>
        public void OnButtonAction(int buttonIndex)
        {
            if ((m_OnButtonActionDelegate != null))
            {
                m_OnButtonActionDelegate(buttonIndex);
            }
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly creates helpers; the public
        /// fields then let that code attach the delegate and cookie after construction.
        /// </summary>
        internal _ICalloutEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
    /// <summary>
    /// _ICalloutTabEvents_SinkHelper
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _ICalloutTabEvents_SinkHelper : GrymCore._ICalloutTabEvents 
    {

        /// <summary>
        /// _ICalloutTabEvents_EventProvider fills exactly one of the three delegate slots per
        /// helper, so each helper reacts to a single event.
        /// </summary>
        public GrymCore._ICalloutTabEvents_OnActionEventHandler m_OnActionDelegate = null;
        /// <summary>
        /// This cookie is what the provider's remove and Dispose pass to Unadvise.
        /// </summary>
        public int m_dwCookie;
        public GrymCore._ICalloutTabEvents_OnDestroyedEventHandler m_OnDestroyedDelegate = null;
        public GrymCore._ICalloutTabEvents_OnLeftMouseButtonClickEventHandler m_OnLeftMouseButtonClickDelegate = null;
        /// <summary>
        /// actionType is forwarded as received, including null.
        /// </summary>
        public void OnAction(string actionType)
        {
            if ((m_OnActionDelegate != null))
            {
                m_OnActionDelegate(actionType);
            }
        }

        /// <summary>
        /// This sink drops the event when the provider made it for another event, because the slot
        /// is then null.
        /// </summary>
        public void OnDestroyed()
        {
            if ((m_OnDestroyedDelegate != null))
            {
                m_OnDestroyedDelegate();
            }
        }

        /// <summary>
        /// commandLineArgs is passed through without inspection.
        /// </summary>
        public void OnLeftMouseButtonClick(string commandLineArgs)
        {
            if ((m_OnLeftMouseButtonClickDelegate != null))
            {
                m_OnLeftMouseButtonClickDelegate(commandLineArgs);
            }
        }

        /// <summary>
        /// Starts with no cookie; the provider sets the real one right after Advise.
        /// </summary>
        internal _ICalloutTabEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>
    /// _ICalloutTabEvents_EventProvider
    /// </summary>
    internal sealed class _ICalloutTabEvents_EventProvider : GrymCore._ICalloutTabEvents_Event, System.IDisposable 
    {
        /// <summary>
        /// Kept so that Init can look up the connection point again after the last handler has been
        /// removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// The list is shared by OnAction, OnDestroyed and OnLeftMouseButtonClick sinks, and is
        /// null whenever no sink is advised.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// It is non-null exactly while the list exists.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only from an add method, inside the lock, when no connection point is held.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Each provider uses its own identifier, because each connects to a different event
            // interface.
            System.Guid tempRIID = new System.Guid(new byte[] {
                    233,
                    214,
                    179,
                    95,
                    221,
                    72,
                    123,
                    74,
                    176,
                    73,
                    94,
                    156,
                    95,
                    165,
                    28,
                    248});
            // An exception here ends the calling add with nothing advised and no list created.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempRIID, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call advises a new sink, so duplicate subscriptions of one handler are kept
        /// separately.
        /// </summary>
        public void add_OnAction(GrymCore._ICalloutTabEvents_OnActionEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                GrymCore._ICalloutTabEvents_SinkHelper tempSinkHelper = new GrymCore._ICalloutTabEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only m_OnActionDelegate is set, so this helper's OnDestroyed and
                // OnLeftMouseButtonClick find null slots and return.
                tempSinkHelper.m_OnActionDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Removes at most one OnAction sink per call, the earliest one added with an equal
        /// delegate.
        /// </summary>
        public void remove_OnAction(GrymCore._ICalloutTabEvents_OnActionEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < tempCount))
                    {
                        for (; (i < tempCount); i = (i + 1))
                        {
                            GrymCore._ICalloutTabEvents_SinkHelper tempSinkHelper = ((GrymCore._ICalloutTabEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((tempSinkHelper.m_OnActionDelegate != null) 
                                        && tempSinkHelper.m_OnActionDelegate.Equals(handler)))
                            {
                                // tempCount is not updated after this removal; the break below
                                // keeps the loop from using it again.
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // Example: a single OnAction sink removed gives tempCount 1, so
                                // the connection point is released and both fields are nulled.
                                // With an OnDestroyed sink also present, tempCount is 2 and both
                                // stay.
                                if ((tempCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lazy Init here means a tab provider that is never subscribed makes no COM calls.
        /// </summary>
        public void add_OnDestroyed(GrymCore._ICalloutTabEvents_OnDestroyedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                GrymCore._ICalloutTabEvents_SinkHelper tempSinkHelper = new GrymCore._ICalloutTabEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // The sink is advised before the handler is stored, and it is added to the list
                // only after both succeed.
                tempSinkHelper.m_OnDestroyedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Checks only the OnDestroyed slot of each sink.
        /// </summary>
        public void remove_OnDestroyed(GrymCore._ICalloutTabEvents_OnDestroyedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < tempCount))
                    {
                        for (; (i < tempCount); i = (i + 1))
                        {
                            GrymCore._ICalloutTabEvents_SinkHelper tempSinkHelper = ((GrymCore._ICalloutTabEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((tempSinkHelper.m_OnDestroyedDelegate != null) 
                                        && tempSinkHelper.m_OnDestroyedDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // Unadvise uses the cookie returned when this particular sink was
                                // advised.
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if ((tempCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This event is separate from the HTML view provider's left-click event, with its own
        /// delegate type, helper list and connection point.
        /// </summary>
        public void add_OnLeftMouseButtonClick(GrymCore._ICalloutTabEvents_OnLeftMouseButtonClickEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                GrymCore._ICalloutTabEvents_SinkHelper tempSinkHelper = new GrymCore._ICalloutTabEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // The handler receives commandLineArgs through the helper's OnLeftMouseButtonClick
                // method.
                tempSinkHelper.m_OnLeftMouseButtonClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// A handler that is not found, or a list that is null, leaves everything unchanged.
        /// </summary>
        public void remove_OnLeftMouseButtonClick(GrymCore._ICalloutTabEvents_OnLeftMouseButtonClickEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < tempCount))
                    {
                        for (; (i < tempCount); i = (i + 1))
                        {
                            GrymCore._ICalloutTabEvents_SinkHelper tempSinkHelper = ((GrymCore._ICalloutTabEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((tempSinkHelper.m_OnLeftMouseButtonClickDelegate != null) 
                                        && tempSinkHelper.m_OnLeftMouseButtonClickDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if ((tempCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // The emptied list is discarded along with the released
                                    // connection point.
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the container and defers FindConnectionPoint until a handler is added.
        /// </summary>
        public _ICalloutTabEvents_EventProvider(object container)
        : base()
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Unadvises every sink still subscribed and releases the connection point.
        /// </summary>
        public void Dispose()
        {
            // Serialized with add and remove on the same lock.
            lock (this)
            {
                if ((this.m_ConnectionPoint != null))
                {
                    // Sinks of all three events are unadvised in the order they were added.
                    foreach (GrymCore._ICalloutTabEvents_SinkHelper tempSinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                    }
                    // Released after the loop, so each Unadvise still has a live connection point.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            // Called whether or not any sinks were left.
            System.GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// _IGrymControlAutoSuggestionComboBoxEvents_SinkHelper
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IGrymControlAutoSuggestionComboBoxEvents_SinkHelper : GrymCore._IGrymControlAutoSuggestionComboBoxEvents
    {

        /// <summary>
        /// Forwards the item object on selection change, when a handler is set.
        /// </summary>
        public GrymCore._IGrymControlAutoSuggestionComboBoxEvents_OnSelChangedEventHandler m_OnSelChangedDelegate = null;
        /// <summary>
        /// The key-down slot takes a key code and a status feedback object.
        /// </summary>
        public GrymCore._IGrymControlAutoSuggestionComboBoxEvents_OnKeyDownEventHandler m_OnKeyDownDelegate = null;
        /// <summary>
        /// Holds the cookie from Advise, which remove and Dispose pass back to Unadvise.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Has no parameters; it only signals that the edit text changed.
        /// </summary>
        public GrymCore._IGrymControlAutoSuggestionComboBoxEvents_OnEditChangedEventHandler m_OnEditChangedDelegate = null;
        /// <summary>
        /// item is forwarded as received, with no cast or null check.
        /// </summary>
        public void OnSelChanged(object item)
        {
            if ((m_OnSelChangedDelegate != null))
            {
                m_OnSelChangedDelegate(item);
            }
        }

        /// <summary>
        /// vKey and statusFdbk are passed through; the helper neither reads statusFdbk nor keeps
        /// it.
        /// </summary>
        public void OnKeyDown(int vKey, GrymCore.IStatusFeedback statusFdbk)
        {
            if ((m_OnKeyDownDelegate != null))
            {
                m_OnKeyDownDelegate(vKey, statusFdbk);
            }
        }

        /// <summary>
        /// Returns at once when this sink was made for another event.
        /// </summary>
        public void OnEditChanged()
        {
            if ((m_OnEditChangedDelegate != null))
            {
                m_OnEditChangedDelegate();
            }
        }

        /// <summary>
        /// Only providers in this assembly create these helpers and set the cookie after Advise.
        /// </summary>
        internal _IGrymControlAutoSuggestionComboBoxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>
    /// _IGrymControlAutoSuggestionComboBoxEvents_EventProvider
    /// </summary>
    internal sealed class _IGrymControlAutoSuggestionComboBoxEvents_EventProvider : GrymCore._IGrymControlAutoSuggestionComboBoxEvents_Event, System.IDisposable
    {

        /// <summary>
        /// Kept after removals so that a later add can find the connection point again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One list for selection, key-down and edit-change sinks alike.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null between the last remove or Dispose and the next add.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lazy lookup as the other providers, with the interface identifier of this event
        /// interface.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // These are still 16 bytes forming the riid, only laid out on fewer lines.
            System.Guid tempRIID = new System.Guid(new byte[] {
                        207,
                         89,  181,  68,  25,  144,  217,  66,  189, 140, 127,  22,  60,  208,  164,  181});
            // If the container has no such connection point, the call throws and no state changes.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempRIID, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
            // Paired with the new connection point so that all cookies in it come from that point.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Selection handlers each get their own sink and cookie.
        /// </summary>
        public void add_OnSelChanged(GrymCore._IGrymControlAutoSuggestionComboBoxEvents_OnSelChangedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                GrymCore._IGrymControlAutoSuggestionComboBoxEvents_SinkHelper tempSinkHelper = new GrymCore._IGrymControlAutoSuggestionComboBoxEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only the selection slot is filled, so this sink ignores OnKeyDown and
                // OnEditChanged calls.
                tempSinkHelper.m_OnSelChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Removes the earliest selection sink whose delegate equals the handler.
        /// </summary>
        public void remove_OnSelChanged(GrymCore._IGrymControlAutoSuggestionComboBoxEvents_OnSelChangedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < tempCount))
                    {
                        for (; (i < tempCount); i = (i + 1))
                        {
                            GrymCore._IGrymControlAutoSuggestionComboBoxEvents_SinkHelper tempSinkHelper = ((GrymCore._IGrymControlAutoSuggestionComboBoxEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((tempSinkHelper.m_OnSelChangedDelegate != null) 
                                        && tempSinkHelper.m_OnSelChangedDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // Releasing depends on the whole list becoming empty, not just on
                                // the selection sinks running out.
                                if ((tempCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribing a key-down handler triggers Init when no other sink is currently advised.
        /// </summary>
        public void add_OnKeyDown(GrymCore._IGrymControlAutoSuggestionComboBoxEvents_OnKeyDownEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                GrymCore._IGrymControlAutoSuggestionComboBoxEvents_SinkHelper tempSinkHelper = new GrymCore._IGrymControlAutoSuggestionComboBoxEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // OnKeyDown on this helper now forwards vKey and statusFdbk to handler.
                tempSinkHelper.m_OnKeyDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// Sinks of other events have a null key-down slot and are skipped.
        /// </summary>
        public void remove_OnKeyDown(GrymCore._IGrymControlAutoSuggestionComboBoxEvents_OnKeyDownEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < tempCount))
                    {
                        for (; (i < tempCount); i = (i + 1))
                        {
                            GrymCore._IGrymControlAutoSuggestionComboBoxEvents_SinkHelper tempSinkHelper = ((GrymCore._IGrymControlAutoSuggestionComboBoxEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((tempSinkHelper.m_OnKeyDownDelegate != null) 
                                        && tempSinkHelper.m_OnKeyDownDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // The cookie was recorded on this helper by add_OnKeyDown.
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if ((tempCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adding the same edit-change handler twice creates two sinks, both invoked per event.
        /// </summary>
        public void add_OnEditChanged(GrymCore._IGrymControlAutoSuggestionComboBoxEvents_OnEditChangedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                GrymCore._IGrymControlAutoSuggestionComboBoxEvents_SinkHelper tempSinkHelper = new GrymCore._IGrymControlAutoSuggestionComboBoxEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnEditChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        /// <summary>
        /// A single call removes one of those duplicates.
        /// </summary>
        public void remove_OnEditChanged(GrymCore._IGrymControlAutoSuggestionComboBoxEvents_OnEditChangedEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if ((0 < tempCount))
                    {
                        for (; (i < tempCount); i = (i + 1))
                        {
                            GrymCore._IGrymControlAutoSuggestionComboBoxEvents_SinkHelper tempSinkHelper = ((GrymCore._IGrymControlAutoSuggestionComboBoxEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                            if (((tempSinkHelper.m_OnEditChangedDelegate != null) 
                                        && tempSinkHelper.m_OnEditChangedDelegate.Equals(handler)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if ((tempCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Stops after the first match, so later sinks holding the same
                                // handler stay subscribed.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does no COM work beyond the cast to IConnectionPointContainer.
        /// </summary>
        public _IGrymControlAutoSuggestionComboBoxEvents_EventProvider(object container)
        : base()
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Unadvises every sink still subscribed and releases the connection point.
        /// </summary>
        public void Dispose()
        {
            // Shares the lock with the add and remove methods.
            lock (this)
            {
                if ((this.m_ConnectionPoint != null))
                {
                    // Every sink still in the list is unadvised, whichever event it was made for.
                    foreach (GrymCore._IGrymControlAutoSuggestionComboBoxEvents_SinkHelper tempSinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                    }
                    // After every cookie is unadvised, the wrapper's reference to the connection
                    // point is dropped.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            // Reached on every call, including repeated Dispose calls that found nothing to
            // release.
            System.GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
