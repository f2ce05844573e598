/*
 * Declares the outgoing dispatch interface for an edit control's text changes and key presses,
 * with a managed delegate for each; DispIds 1 and 2 fix how the source calls them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GrymCore
{
    /// <summary>
    /// Outgoing event interface, dispatch only; the sink helper implements it.
    /// </summary>
    [Guid("5CE773A6-9501-4ECB-B98E-66E9D70E0085")]
    [ComImport]
    [TypeLibType((short)0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IGrymControlEditEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnEditChanged();
        /// <summary>
        /// Same parameters as the combo boxes' key events: an int key and an IStatusFeedback
        /// reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnKeyDown(int key, IStatusFeedback feedback);
    }
    [ComVisible(false)]
    public delegate void _IGrymControlEditEvents_OnEditChangedEventHandler();
    [ComVisible(false)]
    public delegate void _IGrymControlEditEvents_OnKeyDownEventHandler(int key, IStatusFeedback feedback);
}
