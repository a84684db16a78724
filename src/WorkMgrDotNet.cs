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
    /// <summary>
    /// These fields back the day label, type and colour properties, and the setters store values
    /// without checking them.
    /// </summary>
    private string _Skrot;
    private int _TypDnia;
    private Color _KolorCzcionki;
    private Color _KolorTla;
    private CalendarDayStatusEnum _CalendarDayStatus;
    /// <summary>
    /// Clear empties this cache, so the cache must be non-null before Clear is called.
    /// </summary>
    private Dictionary<long, DayColors> _DayColorsCache;
    private CWorkArray* _m_Array;

    protected internal virtual CWorkArray* m_Array
    {
        get
        {
            CWorkArray* array = _m_Array;
            return array;
        }

        set
        {
            _m_Array = (CWorkArray*)value;
        }
    }

    public virtual string Skrot
    {
        get {
            string skrot = _Skrot;
            return skrot;
        }
        set {
            _Skrot = (string)value;
        }
    }

    public virtual int TypDnia
    {
        get {
            int typDnia = _TypDnia;
            return typDnia;
        }
        set {
            _TypDnia = (int)value;
        }
    }

    public virtual Color KolorCzcionki
    {
        get {
            Color kolorCzcionki = _KolorCzcionki;
            return kolorCzcionki;
        }
        set {
            _KolorCzcionki = (Color)value;
        }
    }

    public virtual Color KolorTla
    {
        get {
            Color kolorTla = _KolorTla;
            return kolorTla;
        }
        set {
            _KolorTla = (Color)value;
        }
    }

    public virtual Dictionary<long, DayColors> DayColorsCache
    {
        get {
            Dictionary<long, DayColors> cache = _DayColorsCache;
            return cache;
        }
        set {
            _DayColorsCache = (Dictionary<long, DayColors>)value;
        }
    }
    private CTimeMgr* _m_pTimeMgr;

    protected virtual CTimeMgr* m_pTimeMgr
    {
        get
        {
            CTimeMgr* timeMgr = _m_pTimeMgr;
            return timeMgr;
        }

        set
        {
            _m_pTimeMgr = (CTimeMgr*)value;
        }
    }
    private CTimeObjectMgr* _m_pTimeObjMgr;

    protected virtual CTimeObjectMgr* m_pTimeObjMgr
    {
        get
        {
            CTimeObjectMgr* timeObjMgr = _m_pTimeObjMgr;
            return timeObjMgr;
        }

        set
        {
            _m_pTimeObjMgr = (CTimeObjectMgr*)value;
        }
    }

    /// <summary>
    /// Disposal and finalization take separate paths chosen by bDisposing.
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
        // After an explicit dispose, this stops the finalizer path from running again.
        GC.SuppressFinalize((object)this);
    }

    public virtual int GetWorkCount()
    {
        int count;
        // m_Array must be set, because its size is read directly from the native pointer array.
        count = NativeMethods.CPtrArrayGetSize((CPtrArray*)m_Array);
        return count;
    }

    /// <summary>
    /// Clear touches only the colour cache; m_Array and the native managers stay as they are.
    /// </summary>
    public virtual void Clear()
    {
        DayColorsCache.Clear();
    }
protected IUnityContainer container;
}
