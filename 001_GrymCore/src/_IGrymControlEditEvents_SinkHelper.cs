/*
 * Relays the two edit-control callbacks to the delegates a provider stores on the sink, skipping
 * any callback whose delegate is unset.
 */
using System.Runtime.InteropServices;

namespace GrymCore
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IGrymControlEditEvents_SinkHelper : _IGrymControlEditEvents
	{
		public _IGrymControlEditEvents_OnEditChangedEventHandler m_OnEditChangedDelegate;

		public _IGrymControlEditEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;

		/// <summary>
		/// Cookie from Advise, used to unadvise this sink; it stays 0 until set.
		/// </summary>
		public int m_dwCookie;

		public void OnEditChanged()
		{
			if (m_OnEditChangedDelegate != null)
			{
				m_OnEditChangedDelegate();
			}
		}

		public void OnKeyDown(int key, IStatusFeedback feedback)
		{
			if (m_OnKeyDownDelegate != null)
			{
				m_OnKeyDownDelegate(key, feedback);
			}
		}

		internal _IGrymControlEditEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnEditChangedDelegate = null;
			m_OnKeyDownDelegate = null;
		}
	}
}
