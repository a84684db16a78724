// Stand-in for the host's native engine entry points (NativeMethods): sets, summaries, arrays, HR components and the signal log, on in-memory state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

/// <summary>
/// A native pointer array (MFC CPtrArray): its slots are pinned so that native code can hold their
/// addresses.
/// </summary>
public sealed unsafe class PtrArray
{
    private IntPtr[] slots = new IntPtr[0];
    private GCHandle pin;

    public int Count { get { return slots.Length; } }

    public IntPtr this[int index] { get { return slots[index]; } }

    public void Set(IEnumerable<IntPtr> items)
    {
        if (pin.IsAllocated)
        {
            pin.Free();
        }
        slots = items.ToArray();
        pin = GCHandle.Alloc(slots, GCHandleType.Pinned);
    }

    public int Add(IntPtr item)
    {
        Set(slots.Concat(new[] { item }));
        return slots.Length - 1;
    }

    public void** At(int index)
    {
        return (void**)pin.AddrOfPinnedObject() + index;
    }
}

/// <summary>
/// One element of a component set as the host's sets manager keeps it.
/// </summary>
public class ElementZestawu
{
    public uint IdElementu;
    public uint IdAtrybutu;
    public ushort Numer;
    public ushort Typ;
    public uint Flagi;
}

/// <summary>
/// One value of the summary's source data: amount of component (0-based) for an employee in a
/// period, in table 1 (base) or 2 (correction).
/// </summary>
public class SummaryValue
{
    public uint Employee;
    public uint Period;
    public ushort Component;
    public uint Table = 1;
    public double Value;
}

/// <summary>
/// The host's summary engine state: its components, source values, the periods of the current
/// grouping and the aggregated value arrays (chain items) keyed by period id or array number.
/// </summary>
public sealed unsafe class SummaryEngine
{
    public readonly List<SummaryValue> Values = new List<SummaryValue>();
    public CAmComponentArr* Components = NativeMethods.NewComponentArray();
    public CAmComponentArr* Diff = NativeMethods.NewComponentArray();
    public readonly Dictionary<uint, Dictionary<(ushort, uint), double>> ChainItems = new Dictionary<uint, Dictionary<(ushort, uint), double>>();
    internal readonly CSummary* Extended = (CSummary*)NativeHeap.New(4, new PtrArray());
    internal uint Employee;
    internal ushort ValueArrays;
}

public static unsafe class NativeMethods
{
    public static readonly Dictionary<uint, List<ElementZestawu>> Zestawy = new Dictionary<uint, List<ElementZestawu>>();
    public static bool SignalLogOn;

    // Pointer arrays

    public static int CPtrArrayGetSize(CPtrArray* array)
    {
        return NativeHeap.State<PtrArray>(array).Count;
    }

    public static CZestawArray* CreateZestawArray()
    {
        return (CZestawArray*)NativeHeap.New(20, new PtrArray());
    }

    public static CWorkArray* CreateWorkArray()
    {
        return (CWorkArray*)NativeHeap.New(20, new PtrArray());
    }

    /// <summary>
    /// Frees the elements the array owns, and the array itself when bit 0 of flags is set.
    /// </summary>
    public static void DestroyZestawArray(CZestawArray* array, uint flags)
    {
        DestroyPtrArray((CPtrArray*)array, flags);
    }

    public static void DestroyWorkArray(CWorkArray* array, uint flags)
    {
        DestroyPtrArray((CPtrArray*)array, flags);
    }

    private static void DestroyPtrArray(CPtrArray* array, uint flags)
    {
        PtrArray items = NativeHeap.State<PtrArray>(array);
        for (int i = 0; i < items.Count; i++)
        {
            NativeHeap.Free((void*)items[i]);
        }
        items.Set(new IntPtr[0]);
        if ((flags & 1) != 0)
        {
            NativeHeap.Free(array);
        }
    }

    public static void** CZestawArrayGetAt(CZestawArrayBase* array, int index)
    {
        return NativeHeap.State<PtrArray>(array).At(index);
    }

    /// <summary>
    /// Loads set id into the array as native element records: ids at +10, +14 and +18, number at
    /// +22, type at +24, flags at +26. An unknown set loads empty.
    /// </summary>
    public static void CZestawyManagerLoad(uint id, CZestawArray* array)
    {
        DestroyZestawArray(array, 0);
        List<ElementZestawu> elements;
        if (!Zestawy.TryGetValue(id, out elements))
        {
            elements = new List<ElementZestawu>();
        }
        NativeHeap.State<PtrArray>(array).Set(elements.Select(e =>
        {
            byte* element = (byte*)NativeHeap.New(30);
            *(uint*)(element + 10) = id;
            *(uint*)(element + 14) = e.IdElementu;
            *(uint*)(element + 18) = e.IdAtrybutu;
            *(ushort*)(element + 22) = e.Numer;
            *(ushort*)(element + 24) = e.Typ;
            *(uint*)(element + 26) = e.Flagi;
            return (IntPtr)element;
        }).ToList());
    }

    // Salary components and summaries

    /// <summary>
    /// A component record: code at +0, group in the low byte of the int at +4, the difference
    /// flag at +8.
    /// </summary>
    public static CAmSalaryComponent* AddComponent(CAmComponentArr* array, ushort code, byte group, ushort diffFlag = 0)
    {
        byte* component = (byte*)NativeHeap.New(12);
        *(ushort*)component = code;
        *(int*)(component + 4) = group;
        *(ushort*)(component + 8) = diffFlag;
        NativeHeap.State<PtrArray>(array).Add((IntPtr)component);
        return (CAmSalaryComponent*)component;
    }

    internal static CAmComponentArr* NewComponentArray()
    {
        return (CAmComponentArr*)NativeHeap.New(20, new PtrArray());
    }

    /// <summary>
    /// A salary system whose component array is reached at +124.
    /// </summary>
    public static CAmSalarySystem* CreateSalarySystem()
    {
        byte* system = (byte*)NativeHeap.New(128);
        components[(IntPtr)(system + 124)] = (IntPtr)NewComponentArray();
        return (CAmSalarySystem*)system;
    }

    private static readonly Dictionary<IntPtr, IntPtr> components = new Dictionary<IntPtr, IntPtr>();

    public static CAmComponentArr* CPrivateAmSalarySystemGetComponentArrayPtr(CPrivateAmSalarySystem* system, int kind)
    {
        return (CAmComponentArr*)components[(IntPtr)system];
    }

    public static int CAmComponentArrSize(CAmComponentArr* array)
    {
        return NativeHeap.State<PtrArray>(array).Count;
    }

    public static CAmSalaryComponent* CAmComponentArrGetComponentPtr(CAmComponentArr* array, ushort index)
    {
        return (CAmSalaryComponent*)NativeHeap.State<PtrArray>(array)[index];
    }

    public static ushort CAmComponentArrGetWPAmRozFlag(CAmComponentArr* array, int index)
    {
        return *(ushort*)((byte*)NativeHeap.State<PtrArray>(array)[index] + 8);
    }

    public static int CAmDiffArrSize(CAmComponentArr* array)
    {
        return CAmComponentArrSize(array);
    }

    public static CAmExtSummary* CreateSummary()
    {
        return (CAmExtSummary*)NativeHeap.New(4, new SummaryEngine());
    }

    public static SummaryEngine Summary(void* summary)
    {
        return NativeHeap.State<SummaryEngine>(summary);
    }

    public static CAmComponentArr* CAmExtSummGetComponentArrayPtr(CAmSummary* summary)
    {
        return Summary(summary).Components;
    }

    public static CAmComponentArr* CAmExtSummGetDiffArrayPtr(CAmExtSummary* summary)
    {
        return Summary(summary).Diff;
    }

    public static CSummary* CAmExtSummGetExtended(CAmExtSummary* summary)
    {
        return Summary(summary).Extended;
    }

    public static int CSummaryGetPeriodsArray(CSummary* extended)
    {
        return NativeHeap.State<PtrArray>(extended).Count;
    }

    public static void* CWagArraysAccessorGetPeriodsArrayElemAt(CSummary* extended, uint index)
    {
        return (void*)NativeHeap.State<PtrArray>(extended)[(int)index];
    }

    /// <summary>
    /// Groups the employee's values of one component by period; the periods, in order of first
    /// appearance, become the groups. Returns their count.
    /// </summary>
    public static int CAmExtSummDoGroupBy(CAmExtSummary* summary, uint employee, ushort component)
    {
        SummaryEngine engine = Summary(summary);
        PtrArray periods = NativeHeap.State<PtrArray>(engine.Extended);
        for (int i = 0; i < periods.Count; i++)
        {
            NativeHeap.Free((void*)periods[i]);
        }
        engine.Employee = employee;
        periods.Set(engine.Values.Where(v => v.Employee == employee && v.Component == component).Select(v => v.Period).Distinct().Select(p =>
        {
            uint* period = (uint*)NativeHeap.New(4);
            *period = p;
            return (IntPtr)period;
        }).ToList());
        return periods.Count;
    }

    /// <summary>
    /// Aggregates group index: sums the grouped employee's values of that period per component and
    /// table into the chain item of the period, and into value array index + 1 where it exists.
    /// </summary>
    public static void CAmExtSummFormulaGroupBy(CAmExtSummary* summary, ushort index, uint formula)
    {
        SummaryEngine engine = Summary(summary);
        uint period = *(uint*)CWagArraysAccessorGetPeriodsArrayElemAt(engine.Extended, index);
        Dictionary<(ushort, uint), double> sums = engine.Values.Where(v => v.Employee == engine.Employee && v.Period == period)
            .GroupBy(v => (v.Component, v.Table)).ToDictionary(g => g.Key, g => g.Sum(v => v.Value));
        engine.ChainItems[period] = sums;
        if (index < engine.ValueArrays)
        {
            engine.ChainItems[index + 1u] = sums;
        }
    }

    /// <summary>
    /// Creates count empty value arrays, numbered from 1, for the groups to be aggregated into.
    /// </summary>
    public static void CAmExtSummCreateValueArrays(CAmSummary* summary, ushort count)
    {
        Summary(summary).ValueArrays = count;
        for (uint n = 1; n <= count; n++)
        {
            Summary(summary).ChainItems[n] = new Dictionary<(ushort, uint), double>();
        }
    }

    public static int CAmExtSummExtendedGetAmExtSummChainItem(CAmSummary* summary, uint key, uint extended)
    {
        return Summary(summary).ChainItems.ContainsKey(key) ? 1 : 0;
    }

    public static double CAmExtSummGetAggregation(CAmSummary* summary, uint key, ushort component, uint table)
    {
        double value;
        Summary(summary).ChainItems[key].TryGetValue((component, table), out value);
        return value;
    }

    // Formula parameter stacks

    public static CFormulaParamStack* CreateFormulaParamStack()
    {
        return (CFormulaParamStack*)NativeHeap.New(16);
    }

    public static void DestroyFormulaParamStack(CFormulaParamStack* stack, uint flags)
    {
        if ((flags & 1) != 0)
        {
            NativeHeap.Free(stack);
        }
    }

    // Signal log and employees

    public static void SwitchOnLog(int mode)
    {
        SignalLogOn = true;
    }

    public static void SwitchOffLog()
    {
        SignalLogOn = false;
    }

    public static void RefreshEmployee(CEmployeeMgr* manager, uint employeeId, int parts)
    {
        NativeHeap.State<EmployeeMgr>(manager).Refreshed.Add(employeeId);
    }

    // HR components

    public static CAmHRComponent* CreateHRComponent()
    {
        return (CAmHRComponent*)NativeHeap.New(756, new List<IntPtr>());
    }

    public static void FF_DATESetDate(ATL.Misc.FF_DATE* date, int year, int month, int day)
    {
        *(byte*)date = (byte)day;
        *((byte*)date + 1) = (byte)month;
        *(short*)((byte*)date + 2) = (short)year;
    }

    /// <summary>
    /// Adds a value valid from dataPoc to dataKon and returns its index. With kopia the amount,
    /// text and flags are copied from value index unless that value is blocked; kopiaForce copies
    /// a blocked one too. paczka marks the value as part of the current package (flag bit 4).
    /// </summary>
    public static int CAmHRComponentAddValue2(CAmHRComponent* component, int index, int paczka, int kopia, int kopiaForce, ATL.Misc.FF_DATE* dataPoc, ATL.Misc.FF_DATE* dataKon)
    {
        List<IntPtr> values = NativeHeap.State<List<IntPtr>>(component);
        CAmHRValue* value = (CAmHRValue*)NativeHeap.New(sizeof(CAmHRValue));
        if (index >= 0 && index < values.Count && (kopia != 0 || kopiaForce != 0))
        {
            CAmHRValue* source = (CAmHRValue*)values[index];
            if (kopiaForce != 0 || (source->m_nFlags & 1) == 0)
            {
                *value = *source;
            }
        }
        value->m_dataPoc = *dataPoc;
        value->m_dataKon = *dataKon;
        value->m_lIdValue = values.Count + 1;
        if (paczka != 0)
        {
            value->m_nFlags |= 0x10;
        }
        values.Add((IntPtr)value);
        return values.Count - 1;
    }

    /// <summary>
    /// The value in force over the whole range, the latest added first; null where none is.
    /// </summary>
    public static CAmHRValue* CAmHRComponentGetCalcStateValue(CAmHRComponent* component, ATL.Misc.FF_DATE* dataPoc, ATL.Misc.FF_DATE* dataKon, int mode)
    {
        List<IntPtr> values = NativeHeap.State<List<IntPtr>>(component);
        for (int i = values.Count - 1; i >= 0; i--)
        {
            CAmHRValue* value = (CAmHRValue*)values[i];
            if (DateKey(&value->m_dataPoc) <= DateKey(dataPoc) && (Module1.ajnk(&value->m_dataKon) == 0 || DateKey(&value->m_dataKon) >= DateKey(dataKon)))
            {
                return value;
            }
        }
        return null;
    }

    private static int DateKey(ATL.Misc.FF_DATE* date)
    {
        return Module1.ajnj(date) * 10000 + Module1.ajni(date) * 100 + Module1.ajnd(date);
    }
}
