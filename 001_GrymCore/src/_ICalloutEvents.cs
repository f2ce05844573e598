/*
 * Declares the outgoing dispatch interface for a callout's close and button-action notifications,
 * and a managed delegate for each with matching parameters; DispIds 1 and 2 fix how the source
 * invokes them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GrymCore
{
    /// <summary>
    /// Outgoing event interface, dispatch only; the sink helper implements it.
    /// </summary>
    [Guid("5F45AD9C-B2F8-4DC8-8F66-A064E900FFDB")]
    [ComImport]
    [TypeLibType((short)0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ICalloutEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnClose();
        /// <summary>
        /// buttonIndex arrives as a plain int whose values come from the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnButtonAction(int buttonIndex);
    }
    [ComVisible(false)]
    public delegate void _ICalloutEvents_OnCloseEventHandler();
    [ComVisible(false)]
    public delegate void _ICalloutEvents_OnButtonActionEventHandler(int buttonIndex);
}
