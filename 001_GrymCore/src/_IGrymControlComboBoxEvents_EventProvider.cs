/*
 * Lets .NET code subscribe delegates to a COM source's combo-box events through the
 * connection-point protocol. The constructor keeps only the source as an
 * IConnectionPointContainer, and the first add_ call runs Init to look up the connection point and
 * create the sink list. Each add_ call advises a new sink helper that holds just that one
 * delegate, and each remove_ call unadvises the first matching sink. When the last sink is
 * removed, the connection point is released and both fields are nulled, so a later add_ runs Init
 * again. All add, remove and dispose paths lock on this instance.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace GrymCore
{

	internal sealed partial class _IGrymControlComboBoxEvents_EventProvider : _IGrymControlComboBoxEvents_Event, IDisposable
	{
		/// <summary>
		/// Used only by Init, and kept for the provider's lifetime so Init can look up the
		/// connection point again after it has been released.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// One sink helper per added handler, in add order; null before the first add and after the
		/// last remove or Dispose, which is what the remove_ methods test to return early.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means no connection is held; the add_ methods test it to decide whether Init must
		/// run first.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Runs only inside the lock taken by an add_ method, and only while the connection point
		/// is null, which in every path here is also when the sink list is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid riid = new Guid(new byte[] { 131, 77, 13, 184, 65, 129, 166, 67, 157, 236, 157, 10, 192, 119, 117, 131 });
			// The connection point comes back through the out parameter and is then shared by the
			// sinks of all five event kinds.
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
			m_ConnectionPoint = (IConnectionPoint)connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each call advises a separate sink, so adding the same handler twice creates two
		/// subscriptions; the handler then runs twice per event until it has been removed twice.
		/// </summary>
		public void add_OnEditChanged(_IGrymControlComboBoxEvents_OnEditChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IGrymControlComboBoxEvents_SinkHelper grymControlComboBoxEvents_SinkHelper = new _IGrymControlComboBoxEvents_SinkHelper();
				int dwCookie = 0;
				// Advise runs before the delegate is stored, and the sink's null check ignores any
				// callback that arrives in between. If Advise throws, the sink is never listed.
				m_ConnectionPoint.Advise(grymControlComboBoxEvents_SinkHelper, out dwCookie);
				grymControlComboBoxEvents_SinkHelper.m_dwCookie = dwCookie;
				grymControlComboBoxEvents_SinkHelper.m_OnEditChangedDelegate = handler;
				m_aEventSinkHelpers.Add(grymControlComboBoxEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Sinks created for other events have this delegate null and are skipped. Delegate
		/// equality compares target and method, so a new delegate over the same method and object
		/// still matches.
		/// </summary>
		public void remove_OnEditChanged(_IGrymControlComboBoxEvents_OnEditChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				// Count is read before removal, so count <= 1 means the removed sink was the only
				// one. For example, with sinks A and B, removing B leaves A connected; removing A
				// afterwards (count 1) releases the connection point. The break after RemoveAt
				// keeps the loop from indexing past the shortened list.
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_IGrymControlComboBoxEvents_SinkHelper grymControlComboBoxEvents_SinkHelper = (_IGrymControlComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (grymControlComboBoxEvents_SinkHelper.m_OnEditChangedDelegate == null || !grymControlComboBoxEvents_SinkHelper.m_OnEditChangedDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(grymControlComboBoxEvents_SinkHelper.m_dwCookie);
					if (count <= 1)
					{
						// Releasing and nulling both fields returns the provider to its state
						// before Init.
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
		/// Same flow as add_OnEditChanged; the new sink carries only the selection-change delegate.
		/// </summary>
		public void add_OnSelChanged(_IGrymControlComboBoxEvents_OnSelChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IGrymControlComboBoxEvents_SinkHelper grymControlComboBoxEvents_SinkHelper = new _IGrymControlComboBoxEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(grymControlComboBoxEvents_SinkHelper, out dwCookie);
				grymControlComboBoxEvents_SinkHelper.m_dwCookie = dwCookie;
				grymControlComboBoxEvents_SinkHelper.m_OnSelChangedDelegate = handler;
				m_aEventSinkHelpers.Add(grymControlComboBoxEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same search as remove_OnEditChanged, matched on the selection-change delegate; a handler
		/// that was never added leaves everything unchanged.
		/// </summary>
		public void remove_OnSelChanged(_IGrymControlComboBoxEvents_OnSelChangedEventHandler handler)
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
					_IGrymControlComboBoxEvents_SinkHelper grymControlComboBoxEvents_SinkHelper = (_IGrymControlComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (grymControlComboBoxEvents_SinkHelper.m_OnSelChangedDelegate == null || !grymControlComboBoxEvents_SinkHelper.m_OnSelChangedDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(grymControlComboBoxEvents_SinkHelper.m_dwCookie);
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
		/// Same flow as add_OnEditChanged, with the sink carrying only the drop-down delegate.
		/// </summary>
		public void add_OnDropDown(_IGrymControlComboBoxEvents_OnDropDownEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IGrymControlComboBoxEvents_SinkHelper grymControlComboBoxEvents_SinkHelper = new _IGrymControlComboBoxEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(grymControlComboBoxEvents_SinkHelper, out dwCookie);
				grymControlComboBoxEvents_SinkHelper.m_dwCookie = dwCookie;
				grymControlComboBoxEvents_SinkHelper.m_OnDropDownDelegate = handler;
				m_aEventSinkHelpers.Add(grymControlComboBoxEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_OnDropDown(_IGrymControlComboBoxEvents_OnDropDownEventHandler handler)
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
					_IGrymControlComboBoxEvents_SinkHelper grymControlComboBoxEvents_SinkHelper = (_IGrymControlComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (grymControlComboBoxEvents_SinkHelper.m_OnDropDownDelegate == null || !grymControlComboBoxEvents_SinkHelper.m_OnDropDownDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(grymControlComboBoxEvents_SinkHelper.m_dwCookie);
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
		/// Same flow as add_OnEditChanged, with the sink carrying only the close-up delegate.
		/// </summary>
		public void add_OnCloseUp(_IGrymControlComboBoxEvents_OnCloseUpEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IGrymControlComboBoxEvents_SinkHelper grymControlComboBoxEvents_SinkHelper = new _IGrymControlComboBoxEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(grymControlComboBoxEvents_SinkHelper, out dwCookie);
				grymControlComboBoxEvents_SinkHelper.m_dwCookie = dwCookie;
				grymControlComboBoxEvents_SinkHelper.m_OnCloseUpDelegate = handler;
				m_aEventSinkHelpers.Add(grymControlComboBoxEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_OnCloseUp(_IGrymControlComboBoxEvents_OnCloseUpEventHandler handler)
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
					_IGrymControlComboBoxEvents_SinkHelper grymControlComboBoxEvents_SinkHelper = (_IGrymControlComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (grymControlComboBoxEvents_SinkHelper.m_OnCloseUpDelegate == null || !grymControlComboBoxEvents_SinkHelper.m_OnCloseUpDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(grymControlComboBoxEvents_SinkHelper.m_dwCookie);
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
		/// Same flow as add_OnEditChanged, with the sink carrying only the key-down delegate.
		/// </summary>
		public void add_OnKeyDown(_IGrymControlComboBoxEvents_OnKeyDownEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IGrymControlComboBoxEvents_SinkHelper grymControlComboBoxEvents_SinkHelper = new _IGrymControlComboBoxEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(grymControlComboBoxEvents_SinkHelper, out dwCookie);
				grymControlComboBoxEvents_SinkHelper.m_dwCookie = dwCookie;
				grymControlComboBoxEvents_SinkHelper.m_OnKeyDownDelegate = handler;
				m_aEventSinkHelpers.Add(grymControlComboBoxEvents_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_OnKeyDown(_IGrymControlComboBoxEvents_OnKeyDownEventHandler handler)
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
					_IGrymControlComboBoxEvents_SinkHelper grymControlComboBoxEvents_SinkHelper = (_IGrymControlComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (grymControlComboBoxEvents_SinkHelper.m_OnKeyDownDelegate == null || !grymControlComboBoxEvents_SinkHelper.m_OnKeyDownDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(grymControlComboBoxEvents_SinkHelper.m_dwCookie);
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
		/// The cast throws if the source lacks IConnectionPointContainer; no COM call is made until
		/// the first add_.
		/// </summary>
		public _IGrymControlComboBoxEvents_EventProvider(object source)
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
				// A null connection point means nothing was added or everything was already
				// removed, so the cleanup block is skipped; a second Dispose takes this path.
				if (m_ConnectionPoint != null)
				{
					foreach (_IGrymControlComboBoxEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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
