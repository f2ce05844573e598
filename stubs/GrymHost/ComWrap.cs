// Stands in for the COM runtime between the map program and its plug-in. The plug-in calls
// Marshal.ReleaseComObject on what the host hands it, which under Mono works only on a real
// runtime-callable wrapper, so every host object goes out through Wrap: a tiny native IUnknown
// that keeps the managed object's COM callable wrapper and answers QueryInterface with a copy of
// its interface pointer, so that Mono builds an RCW over it instead of handing back the object.
// AddRef and Release do nothing: the wrapped objects live as long as the process.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GrymHost
{
    public static class ComWrap
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int QueryInterfaceFn(IntPtr self, ref Guid iid, out IntPtr ppv);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate uint RefCountFn(IntPtr self);

        // The delegates stay referenced here so that their native thunks live as long as the vtable.
        static readonly QueryInterfaceFn s_queryInterface = QueryInterface;
        static readonly RefCountFn s_addRef = AddRefOrRelease;
        static readonly RefCountFn s_release = AddRefOrRelease;
        static readonly IntPtr s_vtable;
        static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
        // Mono frees an object's CCW when it finalizes the object (at the latest when the domain
        // unloads), while the wraps and the plug-in's wrappers still point to it: every wrapped
        // object is kept alive and not finalized.
        static readonly List<object> s_alive = new List<object>();

        static ComWrap()
        {
            s_vtable = Marshal.AllocHGlobal(3 * IntPtr.Size);
            Marshal.WriteIntPtr(s_vtable, 0, Marshal.GetFunctionPointerForDelegate(s_queryInterface));
            Marshal.WriteIntPtr(s_vtable, IntPtr.Size, Marshal.GetFunctionPointerForDelegate(s_addRef));
            Marshal.WriteIntPtr(s_vtable, 2 * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(s_release));
        }

        static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr ppv)
        {
            if (iid == IID_IUnknown) { ppv = self; return 0; }
            IntPtr itf;
            int hr = Marshal.QueryInterface(Marshal.ReadIntPtr(self, IntPtr.Size), ref iid, out itf);
            if (hr != 0) { ppv = IntPtr.Zero; return hr; }
            // A fresh copy of the interface struct (vtable, CCW), so Mono does not know it as its own.
            ppv = Marshal.AllocHGlobal(2 * IntPtr.Size);
            Marshal.WriteIntPtr(ppv, 0, Marshal.ReadIntPtr(itf, 0));
            Marshal.WriteIntPtr(ppv, IntPtr.Size, Marshal.ReadIntPtr(itf, IntPtr.Size));
            return 0;
        }

        static uint AddRefOrRelease(IntPtr self)
        {
            return 1;
        }

        /// <summary>
        /// A runtime-callable wrapper over the host object o, cast to T (null stays null).
        /// </summary>
        public static T Wrap<T>(object o) where T : class
        {
            if (o == null) return null;
            s_alive.Add(o);
            IntPtr unk = Marshal.AllocHGlobal(2 * IntPtr.Size);
            Marshal.WriteIntPtr(unk, 0, s_vtable);
            Marshal.WriteIntPtr(unk, IntPtr.Size, Marshal.GetIUnknownForObject(o));
            GC.SuppressFinalize(o);
            return (T)Marshal.GetObjectForIUnknown(unk);
        }

        /// <summary>
        /// The host object behind a wrapper that came from Wrap (directly, or after it went to the
        /// plug-in and back, when its IUnknown is the object's own CCW); anything else is returned
        /// as it is.
        /// </summary>
        public static object Unwrap(object o)
        {
            if (o == null || !Marshal.IsComObject(o)) return o;
            IntPtr unk = Marshal.GetIUnknownForObject(o);
            if (Marshal.ReadIntPtr(unk) == s_vtable) unk = Marshal.ReadIntPtr(unk, IntPtr.Size);
            object managed = Marshal.GetObjectForIUnknown(unk);
            return Marshal.IsComObject(managed) ? o : managed;
        }
    }
}
