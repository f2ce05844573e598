namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using System.Threading;

    // The class that implements _ICalloutEvents_Event. Recall that
    // an "event" is actually a pair of add_ and remove_ methods.
    // This class exposes those methods to the client.
    // Note that this code supports multicasting.

    internal sealed class _ICalloutEvents_EventProvider
      : _ICalloutEvents_Event, IDisposable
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
            

            // The GUID is the ID of the outgoing interface to look up. If the container has no
            // such point, FindConnectionPoint throws and the add fails before any helper is
            // stored.
            g = new Guid(new byte[] { 0x9c, 0xad, 0x45, 0x5f, 0xf8, 0xb2, 0xc8, 0x4d, 
              0x8f, 0x66, 0xa0, 0x64, 0xe9, 0x0, 0xff, 0xdb });
            
            // Find the connection point container
            // and then ask it to locate our point. 
            m_ConnectionPointContainer.FindConnectionPoint(ref g, 
              out tempConnectionPoint);

            // save away the connection point for Advise/Unadvise time
            m_ConnectionPoint = (IConnectionPoint)tempConnectionPoint; 
            
            // initialize our event helper array
            m_aEventSinkHelpers = new ArrayList();

        }

        // add and remove functions for OnClose
        //
          public void add_OnClose(_ICalloutEvents_OnCloseEventHandler  handler)
        {
            // One lock on this instance guards both events, because they share the connection
            // point and the helper list.
            Monitor.Enter(this);
            
        	try
        	{
                // Runs on the first add, and again after the last remove has released the point
                // and cleared both fields.
                if(null == m_ConnectionPoint) 
                    Init();

                // Every add gets its own helper and its own Advise call. Adding the same handler
                // twice subscribes it twice, so it runs twice per event and needs two removes.
                _ICalloutEvents_SinkHelper helper = new _ICalloutEvents_SinkHelper();
                int cookie = 0;

                // ask the connection point to start sending us events
                m_ConnectionPoint.Advise(helper, out cookie);
                // remember the cookie so that we can tell the connection
                // point to stop later. 
                helper.m_dwCookie = cookie;
      
                // initialize the delegate
                helper.m_OnCloseDelegate = handler;

                // store away our Helper away inside our array
                m_aEventSinkHelpers.Add(helper);
        	}
        	finally
        	{
                // Exit sits in finally so that a failure in Init or Advise does not leave the lock
                // held. If Advise throws, the helper is never added to the list.
                Monitor.Exit(this);
        	}
        }
        
        public void remove_OnClose(_ICalloutEvents_OnCloseEventHandler  handler)
        {
            int count;
            int i;

            Monitor.Enter(this);
            
            try
            {
                // A null list means nothing is subscribed yet, or everything was removed. Removing
                // is then a no-op.
                if (null == m_aEventSinkHelpers) 
                    return;
                    
                // count is read before RemoveAt. The loop breaks right after a removal, so the
                // stale bound is never used for another index.
                count = m_aEventSinkHelpers.Count;
                for (i = 0; i < count; i++) 
                {
                    _ICalloutEvents_SinkHelper helper = (_ICalloutEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Helpers added for the other event have a null delegate here and are skipped.
                    // Delegate Equals compares target and method, so a separate but equal delegate
                    // still matches. A handler with no match is ignored.
                    if (null != helper.m_OnCloseDelegate && (true == helper.m_OnCloseDelegate.Equals(handler))) 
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
                            // count is the list size before this removal, so 1 means no handler of
                            // either event remains, not just none of this one.
                            m_aEventSinkHelpers = null;
                        } 
                        // Only the first match is removed; each remove undoes exactly one add.
                        break;
                    }
                }
                 
            }
            finally
            {
                Monitor.Exit(this);
            }
            
        }
        
        // add and remove functions for OnButtonAction
        //
          public void add_OnButtonAction(_ICalloutEvents_OnButtonActionEventHandler  handler)
        {
            // Same steps as add_OnClose; only the delegate field set on the helper differs.
            Monitor.Enter(this);
            
        	try
        	{
                if(null == m_ConnectionPoint) 
                    Init();

                _ICalloutEvents_SinkHelper helper = new _ICalloutEvents_SinkHelper();
                int cookie = 0;

                // ask the connection point to start sending us events
                m_ConnectionPoint.Advise(helper, out cookie);
                // remember the cookie so that we can tell the connection
                // point to stop later. 
                helper.m_dwCookie = cookie;
      
                // initialize the delegate
                helper.m_OnButtonActionDelegate = handler;

                // store away our Helper away inside our array
                m_aEventSinkHelpers.Add(helper);
        	}
        	finally
        	{
                Monitor.Exit(this);
        	}
        }
        
        public void remove_OnButtonAction(_ICalloutEvents_OnButtonActionEventHandler  handler)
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
                    _ICalloutEvents_SinkHelper helper = (_ICalloutEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if (null != helper.m_OnButtonActionDelegate && (true == helper.m_OnButtonActionDelegate.Equals(handler))) 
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
        public _ICalloutEvents_EventProvider(Object cpc)
        {
            // The cast throws if cpc is not a connection point container. No lookup happens here;
            // it waits for the first add.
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
                    foreach (_ICalloutEvents_SinkHelper helper in m_aEventSinkHelpers)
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
