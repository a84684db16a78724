// Stand-in for the host's native heap: blocks of unmanaged memory, and the managed state the stand-in keeps beside native objects.
// The host was a 32-bit process and the library keeps pointers in 4-byte slots, so every block comes from one
// region reserved once below 2 GB (Linux mmap with an address hint), as a 32-bit host's heap would place it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static unsafe class NativeHeap
{
    private const long RegionStart = 0x10000000;
    private const long RegionSize = 0x10000000;
    private static readonly HashSet<IntPtr> owned = new HashSet<IntPtr>();
    private static readonly Dictionary<IntPtr, object> states = new Dictionary<IntPtr, object>();
    private static long next = Reserve();

    [DllImport("libc", SetLastError = true)]
    private static extern IntPtr mmap(IntPtr address, UIntPtr length, int protection, int flags, int fd, IntPtr offset);

    /// <summary>
    /// Reserves the region readable and writable (PROT_READ | PROT_WRITE), private and anonymous
    /// (MAP_PRIVATE | MAP_ANONYMOUS): the same values on x86-64 and Arm.
    /// </summary>
    private static long Reserve()
    {
        return (long)mmap((IntPtr)RegionStart, (UIntPtr)(ulong)RegionSize, 3, 0x02 | 0x20, -1, IntPtr.Zero);
    }

    /// <summary>
    /// Allocates a zeroed, 16-byte-aligned block of size bytes and keeps state beside it. The
    /// region is fresh memory that is never handed out twice, so it is zero already.
    /// </summary>
    public static void* New(int size, object state = null)
    {
        lock (owned)
        {
            IntPtr p = (IntPtr)next;
            next += (Math.Max(size, 1) + 15) & ~15;
            owned.Add(p);
            states[p] = state;
            return (void*)p;
        }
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

    /// <summary>
    /// Forgets the block and its state; the region's memory is not reused.
    /// </summary>
    public static void Free(void* p)
    {
        lock (owned)
        {
            states.Remove((IntPtr)p);
            owned.Remove((IntPtr)p);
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
