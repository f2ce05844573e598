/*
 * Subscribes .NET delegates to a COM source's edit-control events, edit change and key down,
 * through connection points. The first add_ call looks up the connection point, and every added
 * handler gets its own sink and cookie, kept in a list. Removing a handler unadvises its sink.
 * Removing the last one releases the connection point, so the next add_ looks it up again. Dispose
 * unadvises whatever remains, and one lock on the instance serializes all of these.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace GrymCore
{

	internal sealed partial class _IGrymControlEditEvents_EventProvider : _IGrymControlEditEvents_Event, IDisposable
	{
		/// <summary>
		/// Kept so Init can look up the connection point again after it has been released.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Sinks in add order; null whenever no connection is held, which the remove_ methods use
		/// as their early exit.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid riid = new Guid(new byte[] { 166, 115, 231, 92, 1, 149, 203, 78, 185, 142, 102, 233, 215, 14, 0, 133 });
			// Looks up the connection point for this event interface; the same connection serves
			// both event kinds.
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
			m_ConnectionPoint = (IConnectionPoint)connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Advises a new sink per call. The handler is stored only after Advise succeeds, and the
		/// sink's null check ignores any callback that arrives before that.
		/// </summary>
		public void add_OnEditChanged(_IGrymControlEditEvents_OnEditChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IGrymControlEditEvents_SinkHelper grymControlEditEvents_SinkHelper = new _IGrymControlEditEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(grymControlEditEvents_SinkHelper, out dwCookie);
				grymControlEditEvents_SinkHelper.m_dwCookie = dwCookie;
				grymControlEditEvents_SinkHelper.m_OnEditChangedDelegate = handler;
				m_aEventSinkHelpers.Add(grymControlEditEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes only the first sink whose edit-change delegate equals the handler, then stops.
		/// </summary>
		public void remove_OnEditChanged(_IGrymControlEditEvents_OnEditChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				// Count is taken before RemoveAt, so a value of 1 means the list is now empty; the
				// connection is then released and both fields reset.
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_IGrymControlEditEvents_SinkHelper grymControlEditEvents_SinkHelper = (_IGrymControlEditEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (grymControlEditEvents_SinkHelper.m_OnEditChangedDelegate == null || !grymControlEditEvents_SinkHelper.m_OnEditChangedDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(grymControlEditEvents_SinkHelper.m_dwCookie);
					if (count <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_OnKeyDown(_IGrymControlEditEvents_OnKeyDownEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IGrymControlEditEvents_SinkHelper grymControlEditEvents_SinkHelper = new _IGrymControlEditEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(grymControlEditEvents_SinkHelper, out dwCookie);
				grymControlEditEvents_SinkHelper.m_dwCookie = dwCookie;
				grymControlEditEvents_SinkHelper.m_OnKeyDownDelegate = handler;
				m_aEventSinkHelpers.Add(grymControlEditEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Mirrors remove_OnEditChanged but matches on the key-down delegate; an unknown handler
		/// changes nothing.
		/// </summary>
		public void remove_OnKeyDown(_IGrymControlEditEvents_OnKeyDownEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_IGrymControlEditEvents_SinkHelper grymControlEditEvents_SinkHelper = (_IGrymControlEditEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (grymControlEditEvents_SinkHelper.m_OnKeyDownDelegate == null || !grymControlEditEvents_SinkHelper.m_OnKeyDownDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(grymControlEditEvents_SinkHelper.m_dwCookie);
					if (count <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The cast throws if the source lacks IConnectionPointContainer; no COM call happens until
		/// the first add_.
		/// </summary>
		public _IGrymControlEditEvents_EventProvider(object source)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)source;
		}

		public void Dispose()
		{
			GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			// Unadvises every sink still subscribed and releases the connection point.
			Monitor.Enter(this);
			try
			{
				// With no connection held there is nothing to unadvise, so a second Dispose skips
				// this block.
				if (m_ConnectionPoint != null)
				{
					foreach (_IGrymControlEditEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
					{
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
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
