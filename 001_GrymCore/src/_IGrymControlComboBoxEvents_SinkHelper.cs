/*
 * Forwards the combo-box event callbacks to .NET delegates. A provider sets one delegate per sink,
 * and each callback calls its delegate only when it is set, otherwise doing nothing.
 */
using System.Runtime.InteropServices;

namespace GrymCore
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IGrymControlComboBoxEvents_SinkHelper : _IGrymControlComboBoxEvents
	{
		public _IGrymControlComboBoxEvents_OnEditChangedEventHandler m_OnEditChangedDelegate;

		public _IGrymControlComboBoxEvents_OnSelChangedEventHandler m_OnSelChangedDelegate;

		public _IGrymControlComboBoxEvents_OnDropDownEventHandler m_OnDropDownDelegate;

		public _IGrymControlComboBoxEvents_OnCloseUpEventHandler m_OnCloseUpDelegate;

		public _IGrymControlComboBoxEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;

		/// <summary>
		/// Cookie returned by Advise, kept so this sink can be unadvised later; it stays 0 until
		/// set.
		/// </summary>
		public int m_dwCookie;

		public void OnEditChanged()
		{
			if (m_OnEditChangedDelegate != null)
			{
				m_OnEditChangedDelegate();
			}
		}

		public void OnSelChanged()
		{
			if (m_OnSelChangedDelegate != null)
			{
				m_OnSelChangedDelegate();
			}
		}

		public void OnDropDown()
		{
			if (m_OnDropDownDelegate != null)
			{
				m_OnDropDownDelegate();
			}
		}

		public void OnCloseUp()
		{
			if (m_OnCloseUpDelegate != null)
			{
				m_OnCloseUpDelegate();
			}
		}

		/// <summary>
		/// The key code and feedback object are passed through unchanged.
		/// </summary>
		public void OnKeyDown(int key, IStatusFeedback feedback)
		{
			if (m_OnKeyDownDelegate != null)
			{
				m_OnKeyDownDelegate(key, feedback);
			}
		}

		/// <summary>
		/// Internal, so only this assembly creates sinks; every delegate starts null.
		/// </summary>
		internal _IGrymControlComboBoxEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnEditChangedDelegate = null;
			m_OnSelChangedDelegate = null;
			m_OnDropDownDelegate = null;
			m_OnCloseUpDelegate = null;
			m_OnKeyDownDelegate = null;
		}
	}
}
