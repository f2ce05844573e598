namespace GrymCore
{
    using System.Runtime.InteropServices;

    // Helper class that barely implements _IBaseCollectionEvents
    // This class does very little except provide a hook for our
    // event implementation.

    [
    ClassInterface(ClassInterfaceType.None),
    TypeLibType(TypeLibTypeFlags.FHidden)
    ]
    public sealed class _IBaseCollectionEvents_SinkHelper : _IBaseCollectionEvents
    {
        // delegate that we really call
                //
        public _IBaseCollectionEvents_OnCollectionChangedEventHandler m_OnCollectionChangedDelegate;
        // connection cookie
                //
        public int m_dwCookie;

                /// <summary>
                /// The engine calls this through the connection point. With no delegate set, the
                /// call is dropped, which covers events that arrive before the provider assigns
                /// one.
                /// </summary>
                public void OnCollectionChanged()
        {
            if (null != m_OnCollectionChangedDelegate) 
            {
                m_OnCollectionChangedDelegate();
                return;
            }
        }

        // constructor
                internal _IBaseCollectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnCollectionChangedDelegate = null;
        }

    }


}
