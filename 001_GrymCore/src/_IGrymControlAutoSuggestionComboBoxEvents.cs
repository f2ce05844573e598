/*
 * Declares the outgoing dispatch interface for an auto-suggestion combo box: selection changes,
 * key presses and edits, with one managed delegate per event using the same parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GrymCore
{
    /// <summary>
    /// Outgoing event interface, dispatch only; the sink helper implements it.
    /// </summary>
    [Guid("44B559CF-9019-42D9-BD8C-7F163CD0A4B5")]
    [ComImport]
    [TypeLibType((short)0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IGrymControlAutoSuggestionComboBoxEvents
    {
        /// <summary>
        /// item arrives as an untyped object, so handlers must check or cast it; the plain combo
        /// box's selection event has no argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnSelChanged(object item);
        /// <summary>
        /// statusFdbk is the memberless IStatusFeedback reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnKeyDown(int vKey, IStatusFeedback statusFdbk);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnEditChanged();
    }
    [ComVisible(false)]
    public delegate void _IGrymControlAutoSuggestionComboBoxEvents_OnSelChangedEventHandler(object item);
    [ComVisible(false)]
    public delegate void _IGrymControlAutoSuggestionComboBoxEvents_OnKeyDownEventHandler(int vKey, IStatusFeedback statusFdbk);
    [ComVisible(false)]
    public delegate void _IGrymControlAutoSuggestionComboBoxEvents_OnEditChangedEventHandler();
}
