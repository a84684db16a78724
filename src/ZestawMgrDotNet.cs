/*
 * Loads a native array by identifier and exposes its elements as IInfoElementZestawu objects
 * resolved from the Unity container. Load fills m_ZestawArray, Count reports its size, and GetAt
 * copies one element's fields from fixed byte offsets into a resolved object. Disposal dispatches
 * to OnDispose or OnFinalize.
 */
using System;
using Sage.PL.Payroll.Interfaces.Business;
using Sage.PL.Payroll.Interfaces.Business.Enums;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Unity;
using Unity.Resolution;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using Sage.PL.Payroll.Interfaces;
public unsafe partial class ZestawMgrDotNet : IZestawMgrUnsafe, IDisposable
{
    protected CZestawArray* m_ZestawArray;

    public virtual int Load(long idZestawu)
    {
        // idZestawu is cut to 32 bits and loaded into the array this object already holds.
        NativeMethods.CZestawyManagerLoad((uint)idZestawu, m_ZestawArray);
        // Always returns 1; the outcome of the native load is not inspected.
        return 1;
    }

    public virtual int Count()
    {
        return NativeMethods.CPtrArrayGetSize((CPtrArray*)m_ZestawArray);
    }

    public virtual int GetAt(out IInfoElementZestawu ElementZestawu, int iIndex)
    {
        CElementZestawu* element;
        int result;
        // iIndex is one-based. With 3 elements, 1 to 3 succeed and map to slots 0 to 2, while 0 or
        // 4 return 0 and set the out value to null.
        if (iIndex>0&&iIndex<=NativeMethods.CPtrArrayGetSize((CPtrArray*)m_ZestawArray))
        {
            element = *(CElementZestawu**)NativeMethods.CZestawArrayGetAt((CZestawArrayBase*)m_ZestawArray, iIndex-1);
            ResolverOverride[] overrides = new ResolverOverride[0];
            // Each successful call asks the container for an IInfoElementZestawu with no name and
            // no overrides. It then fills the object through IInfoElementZestawuUnsafe from bytes
            // 10 to 29 of the native element: three 32-bit identifiers, two 16-bit values and
            // 32-bit flags.
            ElementZestawu = (IInfoElementZestawu)container.Resolve(typeof(IInfoElementZestawu), null, overrides);
            ((IInfoElementZestawuUnsafe)ElementZestawu).IdZestawu = (uint)*(int*)((byte*)element+10);
            ((IInfoElementZestawuUnsafe)ElementZestawu).IdElementu = (uint)*(int*)((byte*)element+14);
            ((IInfoElementZestawuUnsafe)ElementZestawu).IdAtrybutu = (uint)*(int*)((byte*)element+18);
            ((IInfoElementZestawuUnsafe)ElementZestawu).Numer = *(ushort*)((byte*)element+22);
            ((IInfoElementZestawuUnsafe)ElementZestawu).Typ = *(ushort*)((byte*)element+24);
            ((IInfoElementZestawuUnsafe)ElementZestawu).Flagi = (uint)*(int*)((byte*)element+26);
            result = 1;
        }
        else
        {
            ElementZestawu = null;
            result = 0;
        }
        return result;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
    {
        if (bDisposing)
        {
            OnDispose();
        }
        else
        {
            OnFinalize();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        // After the explicit cleanup, the runtime no longer calls a finalizer for this object.
        GC.SuppressFinalize(this);
    }
internal IUnityContainer container;
}
