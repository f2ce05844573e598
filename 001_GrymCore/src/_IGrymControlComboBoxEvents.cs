/*
 * Declares the outgoing dispatch interface for a combo box: text edits, selection changes, opening
 * and closing of the list, and key presses, each with a managed delegate of the same shape. The
 * source invokes each method by the DispId shown, 1 to 5.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GrymCore
{
    /// <summary>
    /// Outgoing event interface, dispatch only; the sink helper implements it.
    /// </summary>
    [Guid("B80D4D83-8141-43A6-9DEC-9D0AC0777583")]
    [ComImport]
    [TypeLibType((short)0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IGrymControlComboBoxEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnEditChanged();
        /// <summary>
        /// Selection change carries no value, unlike the auto-suggestion combo box's; a handler
        /// learns only that it happened.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnSelChanged();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnDropDown();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnCloseUp();
        /// <summary>
        /// key is a plain int and feedback the memberless IStatusFeedback reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnKeyDown(int key, IStatusFeedback feedback);
    }
    [ComVisible(false)]
    public delegate void _IGrymControlComboBoxEvents_OnEditChangedEventHandler();
    [ComVisible(false)]
    public delegate void _IGrymControlComboBoxEvents_OnSelChangedEventHandler();
    [ComVisible(false)]
    public delegate void _IGrymControlComboBoxEvents_OnDropDownEventHandler();
    [ComVisible(false)]
    public delegate void _IGrymControlComboBoxEvents_OnCloseUpEventHandler();
    [ComVisible(false)]
    public delegate void _IGrymControlComboBoxEvents_OnKeyDownEventHandler(int key, IStatusFeedback feedback);
}
