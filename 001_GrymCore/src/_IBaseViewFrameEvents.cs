/*
 * Declares the outgoing dispatch interface through which a view frame reports activation,
 * deactivation and view-mode changes, plus one managed delegate per event with the same
 * parameters. The source calls each method by its DispId through IDispatch, so the numbers 1 to 4
 * must match the source's type library.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GrymCore
{
    /// <summary>
    /// Outgoing event interface, dispatch only; the sink helper implements it.
    /// </summary>
    [Guid("7C158590-5DAF-48D6-BC86-B267F5E8935B")]
    [ComImport]
    [TypeLibType((short)0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IBaseViewFrameEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnActivate();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnDeactivate();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnBeforeViewModeChange(BaseFrameViewMode newVal);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnAfterViewModeChange(BaseFrameViewMode newVal);
    }
    /// <summary>
    /// ComVisible(false) keeps these delegates out of any type library exported from this assembly;
    /// they serve only managed subscribers.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IBaseViewFrameEvents_OnActivateEventHandler();
    [ComVisible(false)]
    public delegate void _IBaseViewFrameEvents_OnDeactivateEventHandler();
    [ComVisible(false)]
    public delegate void _IBaseViewFrameEvents_OnBeforeViewModeChangeEventHandler(BaseFrameViewMode newVal);
    [ComVisible(false)]
    public delegate void _IBaseViewFrameEvents_OnAfterViewModeChangeEventHandler(BaseFrameViewMode newVal);
}
