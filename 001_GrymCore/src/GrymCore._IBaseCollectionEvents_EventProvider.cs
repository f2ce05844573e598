namespace GrymCore
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using System.Threading;

    // The class that implements _IBaseCollectionEvents_Event. Recall that
    // an "event" is actually a pair of add_ and remove_ methods.
    // This class exposes those methods to the client.
    // Note that this code supports multicasting.

    internal sealed class _IBaseCollectionEvents_EventProvider
      : _IBaseCollectionEvents_Event, IDisposable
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
            // FindConnectionPoint throws and the add fails.
            g = new Guid(new byte[] { 0xeb, 0x34, 0xe7, 0x98, 0x93, 0xe6, 0x2e, 0x40, 
              0x80, 0x7b, 0xfb, 0xdc, 0x6f, 0xe1, 0x83, 0xba });
            
            // Find the connection point container
            // and then ask it to locate our point. 
            m_ConnectionPointContainer.FindConnectionPoint(ref g, 
              out tempConnectionPoint);

            // save away the connection point for Advise/Unadvise time
            m_ConnectionPoint = (IConnectionPoint)tempConnectionPoint; 
            
            // initialize our event helper array
            m_aEventSinkHelpers = new ArrayList();

        }

        // add and remove functions for OnCollectionChanged
        //
          public void add_OnCollectionChanged(_IBaseCollectionEvents_OnCollectionChangedEventHandler  handler)
        {
            // The lock serializes adds and removes, because both work on the shared connection
            // point and helper list.
            Monitor.Enter(this);
            
        	try
        	{
                // Runs on the first add, and again after the last remove released the point.
                if(null == m_ConnectionPoint) 
                    Init();

                // A new helper and a new Advise per add, so adding one handler twice makes it run
                // twice per event. Events that arrive between Advise and the delegate assignment
                // reach a helper with a null delegate and are dropped.
                _IBaseCollectionEvents_SinkHelper helper = new _IBaseCollectionEvents_SinkHelper();
                int cookie = 0;

                // ask the connection point to start sending us events
                m_ConnectionPoint.Advise(helper, out cookie);
                // remember the cookie so that we can tell the connection
                // point to stop later. 
                helper.m_dwCookie = cookie;
      
                // initialize the delegate
                helper.m_OnCollectionChangedDelegate = handler;

                // store away our Helper away inside our array
                m_aEventSinkHelpers.Add(helper);
        	}
        	finally
        	{
                Monitor.Exit(this);
        	}
        }
        
        public void remove_OnCollectionChanged(_IBaseCollectionEvents_OnCollectionChangedEventHandler  handler)
        {
            int count;
            int i;

            Monitor.Enter(this);
            
            try
            {
                // A null list means nothing is subscribed, so removing does nothing.
                if (null == m_aEventSinkHelpers) 
                    return;
                    
                count = m_aEventSinkHelpers.Count;
                for (i = 0; i < count; i++) 
                {
                    _IBaseCollectionEvents_SinkHelper helper = (_IBaseCollectionEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // Delegate Equals compares target and method, so an equal but separate
                    // delegate instance still matches. Only the first match is removed.
                    if (null != helper.m_OnCollectionChangedDelegate && (true == helper.m_OnCollectionChangedDelegate.Equals(handler))) 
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
                            // count was read before RemoveAt, so 1 means the list just became
                            // empty. Nulling both fields makes the next add call Init again.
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
        public _IBaseCollectionEvents_EventProvider(Object cpc)
        {
            // Throws if cpc is not an IConnectionPointContainer. Connecting waits for the first
            // add.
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
                    foreach (_IBaseCollectionEvents_SinkHelper helper in m_aEventSinkHelpers)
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
