/*
 * Declares the outgoing dispatch interface for an HTML view control: link and button activations
 * named by strings, left and right clicks, and hit tests, with one managed delegate per event. The
 * source calls each method by DispId 1 to 5.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GrymCore
{
    /// <summary>
    /// Outgoing event interface, dispatch only; the sink helper implements it.
    /// </summary>
    [Guid("667F2E2B-7DD9-4E89-9AB5-6B095C0EC170")]
    [ComImport]
    [TypeLibType((short)0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IGrymHTMLViewControlEvents
    {
        /// <summary>
        /// Link and button events carry only a string naming what was activated.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnLink(string link);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnButton(string button);
        /// <summary>
        /// Mouse events pass the point as an IDevPoint plus a tag string; left and right clicks
        /// share one signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnLeftMouseButtonClick(IDevPoint point, string tag);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnRightMouseButtonClick(IDevPoint point, string tag);
        /// <summary>
        /// OnHitTest also hands over an IHitTestFill, received with the point and tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnHitTest(IDevPoint point, string tag, IHitTestFill fill);
    }
    [ComVisible(false)]
    public delegate void _IGrymHTMLViewControlEvents_OnLinkEventHandler(string link);
    [ComVisible(false)]
    public delegate void _IGrymHTMLViewControlEvents_OnButtonEventHandler(string button);
    [ComVisible(false)]
    public delegate void _IGrymHTMLViewControlEvents_OnLeftMouseButtonClickEventHandler(IDevPoint point, string tag);
    [ComVisible(false)]
    public delegate void _IGrymHTMLViewControlEvents_OnRightMouseButtonClickEventHandler(IDevPoint point, string tag);
    [ComVisible(false)]
    public delegate void _IGrymHTMLViewControlEvents_OnHitTestEventHandler(IDevPoint point, string tag, IHitTestFill fill);
}
