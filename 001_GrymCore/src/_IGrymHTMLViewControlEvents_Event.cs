/*
 * Presents the HTML view control's five COM events to managed code as add and remove pairs;
 * ComEventInterface ties them to the dispatch interface and to the provider that connects
 * delegates to the source.
 */
namespace GrymCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each event is a pair of add_ and remove_ methods, the form the event provider implements.
    /// </summary>
    [ComEventInterface(typeof(_IGrymHTMLViewControlEvents), typeof(_IGrymHTMLViewControlEvents_EventProvider)), ComVisible(false), TypeLibType((short)16)]
    public interface _IGrymHTMLViewControlEvents_Event
    {
        void add_OnLink(_IGrymHTMLViewControlEvents_OnLinkEventHandler handler);
        void remove_OnLink(_IGrymHTMLViewControlEvents_OnLinkEventHandler handler);
        void add_OnButton(_IGrymHTMLViewControlEvents_OnButtonEventHandler handler);
        void remove_OnButton(_IGrymHTMLViewControlEvents_OnButtonEventHandler handler);
        /// <summary>
        /// The left and right click handlers have separate delegate types though their parameters
        /// match, so one method can be added to both.
        /// </summary>
        void add_OnLeftMouseButtonClick(_IGrymHTMLViewControlEvents_OnLeftMouseButtonClickEventHandler handler);
        void remove_OnLeftMouseButtonClick(_IGrymHTMLViewControlEvents_OnLeftMouseButtonClickEventHandler handler);
        void add_OnRightMouseButtonClick(_IGrymHTMLViewControlEvents_OnRightMouseButtonClickEventHandler handler);
        void remove_OnRightMouseButtonClick(_IGrymHTMLViewControlEvents_OnRightMouseButtonClickEventHandler handler);
        /// <summary>
        /// The hit-test handler gets the IHitTestFill along with the point and tag.
        /// </summary>
        void add_OnHitTest(_IGrymHTMLViewControlEvents_OnHitTestEventHandler handler);
        void remove_OnHitTest(_IGrymHTMLViewControlEvents_OnHitTestEventHandler handler);
    }
}
