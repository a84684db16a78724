// Stand-in for the host's native heap: blocks of unmanaged memory, and the managed state the stand-in keeps beside native objects.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static unsafe class NativeHeap
{
    private static readonly HashSet<IntPtr> owned = new HashSet<IntPtr>();
    private static readonly Dictionary<IntPtr, object> states = new Dictionary<IntPtr, object>();

    /// <summary>
    /// Allocates a zeroed block of size bytes and keeps state beside it.
    /// </summary>
    public static void* New(int size, object state = null)
    {
        IntPtr p = Marshal.AllocHGlobal(Math.Max(size, 1));
        Marshal.Copy(new byte[Math.Max(size, 1)], 0, p, Math.Max(size, 1));
        owned.Add(p);
        states[p] = state;
        return (void*)p;
    }

    /// <summary>
    /// The state kept beside p; an object the host allocated itself gets a new one on first use.
    /// </summary>
    public static T State<T>(void* p) where T : class, new()
    {
        object state;
        if (!states.TryGetValue((IntPtr)p, out state) || state == null)
        {
            state = new T();
            states[(IntPtr)p] = state;
        }
        return (T)state;
    }

    public static bool IsLive(void* p)
    {
        return owned.Contains((IntPtr)p);
    }

    public static void Free(void* p)
    {
        states.Remove((IntPtr)p);
        if (owned.Remove((IntPtr)p))
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }
    }

    /// <summary>
    /// Keeps text where native code can read it: a pinned, zero-terminated buffer whose GC handle
    /// fits the 4-byte slot of a native string.
    /// </summary>
    public static int PinText<T>(T[] text) where T : unmanaged
    {
        return (int)GCHandle.ToIntPtr(GCHandle.Alloc(text, GCHandleType.Pinned));
    }

    public static void* PinnedText(int handle)
    {
        return handle == 0 ? null : (void*)GCHandle.FromIntPtr((IntPtr)handle).AddrOfPinnedObject();
    }

    public static void UnpinText(int handle)
    {
        if (handle != 0)
        {
            GCHandle.FromIntPtr((IntPtr)handle).Free();
        }
    }
}
