/*
 * Declares the outgoing dispatch interface for a callout tab: an action named by a string, its
 * destruction, and a left click carrying a command-line string; each event has a managed delegate
 * with the same parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GrymCore
{
    /// <summary>
    /// Outgoing event interface, dispatch only; the sink helper implements it.
    /// </summary>
    [Guid("5FB3D6E9-48DD-4A7B-B049-5E9C5FA51CF8")]
    [ComImport]
    [TypeLibType((short)0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ICalloutTabEvents
    {
        /// <summary>
        /// actionType is free text, not an enum, so handlers compare it as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnAction(string actionType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnDestroyed();
        /// <summary>
        /// The command-line arguments come as one string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnLeftMouseButtonClick(string commandLineArgs);
    }
    [ComVisible(false)]
    public delegate void _ICalloutTabEvents_OnActionEventHandler(string actionType);
    [ComVisible(false)]
    public delegate void _ICalloutTabEvents_OnDestroyedEventHandler();
    [ComVisible(false)]
    public delegate void _ICalloutTabEvents_OnLeftMouseButtonClickEventHandler(string commandLineArgs);
}
