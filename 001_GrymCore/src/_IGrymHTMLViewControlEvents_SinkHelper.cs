/*
 * Relays the five HTML view control callbacks (links, buttons, left and right clicks and hit
 * tests) to matching .NET delegates. Each callback is guarded, so an unset delegate makes it do
 * nothing. Arguments pass through unchanged.
 */
using System.Runtime.InteropServices;

namespace GrymCore
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IGrymHTMLViewControlEvents_SinkHelper : _IGrymHTMLViewControlEvents
	{
		public _IGrymHTMLViewControlEvents_OnLinkEventHandler m_OnLinkDelegate;

		public _IGrymHTMLViewControlEvents_OnButtonEventHandler m_OnButtonDelegate;

		public _IGrymHTMLViewControlEvents_OnLeftMouseButtonClickEventHandler m_OnLeftMouseButtonClickDelegate;

		public _IGrymHTMLViewControlEvents_OnRightMouseButtonClickEventHandler m_OnRightMouseButtonClickDelegate;

		public _IGrymHTMLViewControlEvents_OnHitTestEventHandler m_OnHitTestDelegate;

		/// <summary>
		/// Starts at 0. The sink never reads it; it is stored for the code that advises and later
		/// unadvises the sink.
		/// </summary>
		public int m_dwCookie;

		public void OnLink(string link)
		{
			if (m_OnLinkDelegate != null)
			{
				m_OnLinkDelegate(link);
			}
		}

		public void OnButton(string button)
		{
			if (m_OnButtonDelegate != null)
			{
				m_OnButtonDelegate(button);
			}
		}

		public void OnLeftMouseButtonClick(IDevPoint point, string tag)
		{
			if (m_OnLeftMouseButtonClickDelegate != null)
			{
				m_OnLeftMouseButtonClickDelegate(point, tag);
			}
		}

		public void OnRightMouseButtonClick(IDevPoint point, string tag)
		{
			if (m_OnRightMouseButtonClickDelegate != null)
			{
				m_OnRightMouseButtonClickDelegate(point, tag);
			}
		}

		/// <summary>
		/// Returns nothing; the delegate receives the fill object unchanged along with the point
		/// and tag.
		/// </summary>
		public void OnHitTest(IDevPoint point, string tag, IHitTestFill fill)
		{
			if (m_OnHitTestDelegate != null)
			{
				m_OnHitTestDelegate(point, tag, fill);
			}
		}

		/// <summary>
		/// Internal, so only this assembly creates these sinks; every delegate starts null.
		/// </summary>
		internal _IGrymHTMLViewControlEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnLinkDelegate = null;
			m_OnButtonDelegate = null;
			m_OnLeftMouseButtonClickDelegate = null;
			m_OnRightMouseButtonClickDelegate = null;
			m_OnHitTestDelegate = null;
		}
	}
}
