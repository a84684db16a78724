/*
 * Declares a delegate that takes a message, its two parameters and a by-ref result, and returns a
 * one-byte bool.
 */
using System;
using System.Runtime.InteropServices;

[return: MarshalAs(UnmanagedType.U1)]
internal delegate bool WindowMessageHook(uint message, IntPtr wParam, IntPtr lParam, ref IntPtr result);
