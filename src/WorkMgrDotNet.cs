/*
 * Keeps a native work array pointer and native time manager pointers, together with plain display
 * properties and a cache of DayColors keyed by long. GetWorkCount reads the number of entries in
 * the native array. Clear empties only the managed colour cache, and disposal dispatches to
 * OnDispose or OnFinalize depending on whether it was requested explicitly.
 */
using System;
using System.Collections.Generic;
using Sage.PL.Payroll.Interfaces.Business;
using Sage.PL.Payroll.Interfaces.Business.Enums;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Unity;
using Sage.PL.Payroll.Interfaces;
public unsafe partial class WorkMgrDotNet : IWorkMgrUnsafe, IDisposable
{
    private string _Skrot;
    private int _TypDnia;
    private Color _KolorCzcionki;
    private Color _KolorTla;
    private CalendarDayStatusEnum _CalendarDayStatus;
    /// <summary>
    /// Clear empties this dictionary but keeps the same reference, so it must have been assigned
    /// before Clear runs.
    /// </summary>
    private Dictionary<long, DayColors> _DayColorsCache;
    private CWorkArray* _m_Array;

    protected internal virtual CWorkArray* m_Array
    {
        get
        {
            return _m_Array;
        }

        set
        {
            _m_Array = value;
        }
    }

    public virtual string Skrot
    {
        get {
            return _Skrot;
        }
        set {
            _Skrot = value;
        }
    }

    public virtual int TypDnia
    {
        get {
            return _TypDnia;
        }
        set {
            _TypDnia = value;
        }
    }

    public virtual Color KolorCzcionki
    {
        get {
            return _KolorCzcionki;
        }
        set {
            _KolorCzcionki = value;
        }
    }

    public virtual Color KolorTla
    {
        get {
            return _KolorTla;
        }
        set {
            _KolorTla = value;
        }
    }

    public virtual Dictionary<long, DayColors> DayColorsCache
    {
        get {
            return _DayColorsCache;
        }
        set {
            _DayColorsCache = value;
        }
    }
    private CTimeMgr* _m_pTimeMgr;

    protected virtual CTimeMgr* m_pTimeMgr
    {
        get
        {
            return _m_pTimeMgr;
        }

        set
        {
            _m_pTimeMgr = value;
        }
    }
    private CTimeObjectMgr* _m_pTimeObjMgr;

    protected virtual CTimeObjectMgr* m_pTimeObjMgr
    {
        get
        {
            return _m_pTimeObjMgr;
        }

        set
        {
            _m_pTimeObjMgr = value;
        }
    }

    /// <summary>
    /// True comes from the public Dispose and runs OnDispose, while false is the finalizer path and
    /// runs OnFinalize.
    /// </summary>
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

    public virtual int GetWorkCount()
    {
        // Reads the element count by reinterpreting the work array as a CPtrArray; the native
        // array is not changed.
        return NativeMethods.CPtrArrayGetSize((CPtrArray*)m_Array);
    }

    public virtual void Clear()
    {
        // Only the managed cache is emptied; the native pointers and the display properties keep
        // their values.
        DayColorsCache.Clear();
    }
protected IUnityContainer container;
}
