/*
 * Dispatch-only event interface with a single OnCollectionChanged notification, plus a matching
 * parameterless delegate for .NET handlers that is kept hidden from COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GrymCore
{
    [Guid("98E734EB-E693-402E-807B-FBDC6FE183BA")]
    [ComImport]
    [TypeLibType((short)0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IBaseCollectionEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnCollectionChanged();
    }
    [ComVisible(false)]
    public delegate void _IBaseCollectionEvents_OnCollectionChangedEventHandler();
}
