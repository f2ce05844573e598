namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using System.Threading;

    // The class that implements _IBaseViewFrameEvents_Event. Recall that
    // an "event" is actually a pair of add_ and remove_ methods.
    // This class exposes those methods to the client.
    // Note that this code supports multicasting.

    internal sealed class _IBaseViewFrameEvents_EventProvider
      : _IBaseViewFrameEvents_Event, IDisposable
    {
        
        // The connection point container that we retrieved from the
        // connectable object via QI.

        private IConnectionPointContainer m_ConnectionPointContainer;

        // An arraylist of event helper objects. Each added delegate
        // has a corresponding event helper object. Event helper
        // objects take care of forwarding method calls to their
        // delegate.
        //
        private ArrayList m_aEventSinkHelpers;

        // The connection point against which we Advise and Unadvise.
        // We find this connection point once and then hold it.

        private IConnectionPoint m_ConnectionPoint;
        
        // Initialize this class. This function is not executed until an
        // event delegate needs to be added, so if the user
        // does not care about an event this code is never executed.
        //
        private void Init()
        {

            IConnectionPoint tempConnectionPoint = null;
            Guid g;
            

            // The GUID is the ID of the outgoing interface to look up. If the container has none,
            // FindConnectionPoint throws and nothing is subscribed.
            g = new Guid(new byte[] { 0x90, 0x85, 0x15, 0x7c, 0xaf, 0x5d, 0xd6, 0x48, 
              0xbc, 0x86, 0xb2, 0x67, 0xf5, 0xe8, 0x93, 0x5b });
            
            // Find the connection point container
            // and then ask it to locate our point. 
            m_ConnectionPointContainer.FindConnectionPoint(ref g, 
              out tempConnectionPoint);

            // save away the connection point for Advise/Unadvise time
            m_ConnectionPoint = (IConnectionPoint)tempConnectionPoint; 
            
            // initialize our event helper array
            m_aEventSinkHelpers = new ArrayList();

        }

        // add and remove functions for OnActivate
        //
          public void add_OnActivate(_IBaseViewFrameEvents_OnActivateEventHandler  handler)
        {
            // One lock per provider covers all four events. They share one connection point, one
            // helper list and the empty-list check in every remove.
            Monitor.Enter(this);
            
        	try
        	{
                // Runs on the first add of any of the four events, and again after the last remove
                // of any of them released the point.
                if(null == m_ConnectionPoint) 
                    Init();

                // Each add creates a separate helper with its own cookie, even for a handler that
                // is already added. Only the OnActivate delegate is set on it, so the other three
                // events reach this helper and are ignored.
                _IBaseViewFrameEvents_SinkHelper helper = new _IBaseViewFrameEvents_SinkHelper();
                int cookie = 0;

                // ask the connection point to start sending us events
                m_ConnectionPoint.Advise(helper, out cookie);
                // remember the cookie so that we can tell the connection
                // point to stop later. 
                helper.m_dwCookie = cookie;
      
                // initialize the delegate
                helper.m_OnActivateDelegate = handler;

                // store away our Helper away inside our array
                m_aEventSinkHelpers.Add(helper);
        	}
        	finally
        	{
                // Exit sits in finally so that a throw from Init or Advise does not leave the lock
                // held. A helper whose Advise threw is never stored.
                Monitor.Exit(this);
        	}
        }
        
        public void remove_OnActivate(_IBaseViewFrameEvents_OnActivateEventHandler  handler)
        {
            int count;
            int i;

            Monitor.Enter(this);
            
            try
            {
                // A null list means no handler of any event is subscribed, so removing does
                // nothing.
                if (null == m_aEventSinkHelpers) 
                    return;
                    
                // count is read before RemoveAt. The loop breaks right after removing, so the
                // stale bound is never used again.
                count = m_aEventSinkHelpers.Count;
                for (i = 0; i < count; i++) 
                {
                    _IBaseViewFrameEvents_SinkHelper helper = (_IBaseViewFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Helpers added for the other three events have a null OnActivate delegate and
                    // are skipped. Delegate Equals compares target and method.
                    if (null != helper.m_OnActivateDelegate && (true == helper.m_OnActivateDelegate.Equals(handler))) 
                    {

                        // Once we have a match, remove it from the array
                        m_aEventSinkHelpers.RemoveAt(i);
                        
                        // and tell the connection point to stop
                        // sending us events
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        
                        // and if that was the last sink, let go
                        // of the connection point and release
                        // its ref count
                        if( 1 == count )
                        {
                            // No more sinks; release the connection point
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            
                            // Set all our member variables to null so that we
                            // go through the Init fxn again
                            m_ConnectionPoint = null;
                            // count is the size before removal across all four events. The point
                            // is released only when no handler of any event remains, not when the
                            // last OnActivate handler goes.
                            m_aEventSinkHelpers = null;
                        } 
                        // Only the first match is removed, so a handler added twice needs two
                        // removes.
                        break;
                    }
                }
                 
            }
            finally
            {
                Monitor.Exit(this);
            }
            
        }
        
        // add and remove functions for OnDeactivate
        //
          public void add_OnDeactivate(_IBaseViewFrameEvents_OnDeactivateEventHandler  handler)
        {
            // Same steps as add_OnActivate; only the OnDeactivate delegate is set on the new
            // helper.
            Monitor.Enter(this);
            
        	try
        	{
                if(null == m_ConnectionPoint) 
                    Init();

                _IBaseViewFrameEvents_SinkHelper helper = new _IBaseViewFrameEvents_SinkHelper();
                int cookie = 0;

                // ask the connection point to start sending us events
                m_ConnectionPoint.Advise(helper, out cookie);
                // remember the cookie so that we can tell the connection
                // point to stop later. 
                helper.m_dwCookie = cookie;
      
                // initialize the delegate
                helper.m_OnDeactivateDelegate = handler;

                // store away our Helper away inside our array
                m_aEventSinkHelpers.Add(helper);
        	}
        	finally
        	{
                Monitor.Exit(this);
        	}
        }
        
        public void remove_OnDeactivate(_IBaseViewFrameEvents_OnDeactivateEventHandler  handler)
        {
            int count;
            int i;

            Monitor.Enter(this);
            
            try
            {
                if (null == m_aEventSinkHelpers) 
                    return;
                    
                count = m_aEventSinkHelpers.Count;
                for (i = 0; i < count; i++) 
                {
                    _IBaseViewFrameEvents_SinkHelper helper = (_IBaseViewFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Only helpers created by add_OnDeactivate have this delegate set, so handlers
                    // for other events are never removed here.
                    if (null != helper.m_OnDeactivateDelegate && (true == helper.m_OnDeactivateDelegate.Equals(handler))) 
                    {

                        // Once we have a match, remove it from the array
                        m_aEventSinkHelpers.RemoveAt(i);
                        
                        // and tell the connection point to stop
                        // sending us events
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        
                        // and if that was the last sink, let go
                        // of the connection point and release
                        // its ref count
                        if( 1 == count )
                        {
                            // No more sinks; release the connection point
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            
                            // Set all our member variables to null so that we
                            // go through the Init fxn again
                            m_ConnectionPoint = null;
                            // Reached only when this was the last helper of any event. The next
                            // add of any event runs Init again.
                            m_aEventSinkHelpers = null;
                        } 
                        break;
                    }
                }
                 
            }
            finally
            {
                Monitor.Exit(this);
            }
            
        }
        
        // add and remove functions for OnBeforeViewModeChange
        //
          public void add_OnBeforeViewModeChange(_IBaseViewFrameEvents_OnBeforeViewModeChangeEventHandler  handler)
        {
            // Same steps as add_OnActivate. Handlers receive the BaseFrameViewMode value exactly
            // as the engine sends it.
            Monitor.Enter(this);
            
        	try
        	{
                if(null == m_ConnectionPoint) 
                    Init();

                _IBaseViewFrameEvents_SinkHelper helper = new _IBaseViewFrameEvents_SinkHelper();
                int cookie = 0;

                // ask the connection point to start sending us events
                m_ConnectionPoint.Advise(helper, out cookie);
                // remember the cookie so that we can tell the connection
                // point to stop later. 
                helper.m_dwCookie = cookie;
      
                // initialize the delegate
                helper.m_OnBeforeViewModeChangeDelegate = handler;

                // store away our Helper away inside our array
                m_aEventSinkHelpers.Add(helper);
        	}
        	finally
        	{
                Monitor.Exit(this);
        	}
        }
        
        public void remove_OnBeforeViewModeChange(_IBaseViewFrameEvents_OnBeforeViewModeChangeEventHandler  handler)
        {
            int count;
            int i;

            Monitor.Enter(this);
            
            try
            {
                if (null == m_aEventSinkHelpers) 
                    return;
                    
                count = m_aEventSinkHelpers.Count;
                for (i = 0; i < count; i++) 
                {
                    _IBaseViewFrameEvents_SinkHelper helper = (_IBaseViewFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Skips helpers whose OnBeforeViewModeChange delegate is null, which is every
                    // helper added for another event.
                    if (null != helper.m_OnBeforeViewModeChangeDelegate && (true == helper.m_OnBeforeViewModeChangeDelegate.Equals(handler))) 
                    {

                        // Once we have a match, remove it from the array
                        m_aEventSinkHelpers.RemoveAt(i);
                        
                        // and tell the connection point to stop
                        // sending us events
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        
                        // and if that was the last sink, let go
                        // of the connection point and release
                        // its ref count
                        if( 1 == count )
                        {
                            // No more sinks; release the connection point
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            
                            // Set all our member variables to null so that we
                            // go through the Init fxn again
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        } 
                        break;
                    }
                }
                 
            }
            finally
            {
                Monitor.Exit(this);
            }
            
        }
        
        // add and remove functions for OnAfterViewModeChange
        //
          public void add_OnAfterViewModeChange(_IBaseViewFrameEvents_OnAfterViewModeChangeEventHandler  handler)
        {
            // Same steps as add_OnActivate, with the OnAfterViewModeChange delegate set instead.
            Monitor.Enter(this);
            
        	try
        	{
                if(null == m_ConnectionPoint) 
                    Init();

                _IBaseViewFrameEvents_SinkHelper helper = new _IBaseViewFrameEvents_SinkHelper();
                int cookie = 0;

                // ask the connection point to start sending us events
                m_ConnectionPoint.Advise(helper, out cookie);
                // remember the cookie so that we can tell the connection
                // point to stop later. 
                helper.m_dwCookie = cookie;
      
                // initialize the delegate
                helper.m_OnAfterViewModeChangeDelegate = handler;

                // store away our Helper away inside our array
                m_aEventSinkHelpers.Add(helper);
        	}
        	finally
        	{
                Monitor.Exit(this);
        	}
        }
        
        public void remove_OnAfterViewModeChange(_IBaseViewFrameEvents_OnAfterViewModeChangeEventHandler  handler)
        {
            int count;
            int i;

            Monitor.Enter(this);
            
            try
            {
                if (null == m_aEventSinkHelpers) 
                    return;
                    
                count = m_aEventSinkHelpers.Count;
                for (i = 0; i < count; i++) 
                {
                    _IBaseViewFrameEvents_SinkHelper helper = (_IBaseViewFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Matches by delegate equality only among helpers added through
                    // add_OnAfterViewModeChange. An unmatched handler leaves the list unchanged.
                    if (null != helper.m_OnAfterViewModeChangeDelegate && (true == helper.m_OnAfterViewModeChangeDelegate.Equals(handler))) 
                    {

                        // Once we have a match, remove it from the array
                        m_aEventSinkHelpers.RemoveAt(i);
                        
                        // and tell the connection point to stop
                        // sending us events
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        
                        // and if that was the last sink, let go
                        // of the connection point and release
                        // its ref count
                        if( 1 == count )
                        {
                            // No more sinks; release the connection point
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            
                            // Set all our member variables to null so that we
                            // go through the Init fxn again
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        } 
                        break;
                    }
                }
                 
            }
            finally
            {
                Monitor.Exit(this);
            }
            
        }
        

        // constructor
        public _IBaseViewFrameEvents_EventProvider(Object cpc)
        {
            // Throws if cpc is not a connection point container. No connection point is looked up
            // until the first add.
            m_ConnectionPointContainer = (IConnectionPointContainer)cpc;
        }
        
        // Dispose: unadvise every sink still subscribed and
        // release the connection point
        public void Dispose()
        {
            Monitor.Enter(this);

            try
            {
                if (null != m_ConnectionPoint)
                {
                    foreach (_IBaseViewFrameEvents_SinkHelper helper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
            GC.SuppressFinalize(this);
        }

    }


}
