/*
 * Wraps native payroll summary objects held as raw pointers and answers component, period-group
 * and aggregated value queries over them. Every query except the two component methods uses the
 * same source: the statistic summary when it is set, otherwise the extended summary, with either
 * one reinterpreted as a CAmExtSummary. Callers pass one-based numbers, and each method turns them
 * into zero-based ushort indexes before calling NativeMethods. DoSummaryGroupBy stores its result
 * in m_nAgrCount and AggregateDataGroupBy reads it back, so a group-by must run before values are
 * aggregated. Explicit disposal and finalization both end in Clear.
 */
using System;
using Sage.PL.Payroll.Interfaces.Business;
using Sage.PL.Payroll.Interfaces.Business.Enums;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using Unity;
using Sage.PL.Payroll.Interfaces;
public unsafe partial class SummaryDotNet : ISummaryUnsafe
{
    protected IUnityContainer container;
    /// <summary>
    /// Read only by GetComponentCount and GetComponent, which offset it by a fixed byte count to
    /// reach the component array.
    /// </summary>
    private CAmSalarySystem* _m_pSalarySystem;

    protected internal virtual CAmSalarySystem* m_pSalarySystem
    {
        get
        {
            return _m_pSalarySystem;
        }

        set
        {
            _m_pSalarySystem = value;
        }
    }
    private CChainItemList* _m_pChainItemList;

    protected virtual CChainItemList* m_pChainItemList
    {
        get
        {
            return _m_pChainItemList;
        }

        set
        {
            _m_pChainItemList = value;
        }
    }
    private CAmExtSummary* _m_pExtSummary;

    protected internal virtual CAmExtSummary* m_pExtSummary
    {
        get
        {
            return _m_pExtSummary;
        }

        set
        {
            _m_pExtSummary = value;
        }
    }
    /// <summary>
    /// When non-null, this takes precedence over m_pExtSummary as the source for every summary
    /// query except the two component methods.
    /// </summary>
    private CAmSalaryStat* _m_pStatSummary;

    protected internal virtual CAmSalaryStat* m_pStatSummary
    {
        get
        {
            return _m_pStatSummary;
        }

        set
        {
            _m_pStatSummary = value;
        }
    }
    /// <summary>
    /// Holds the count from the last DoSummaryGroupBy. It starts at 0, so AggregateDataGroupBy does
    /// nothing until a group-by returns a positive count.
    /// </summary>
    private int _m_nAgrCount;

    protected virtual int m_nAgrCount
    {
        get
        {
            return _m_nAgrCount;
        }

        set
        {
            _m_nAgrCount = value;
        }
    }
    private int _m_bFormula;

    protected virtual int m_bFormula
    {
        get
        {
            return _m_bFormula;
        }

        set
        {
            _m_bFormula = value;
        }
    }

    private void OnDispose()
    {
        Clear();
    }

    private void OnFinalize()
    {
        Clear();
    }

    /// <summary>
    /// True comes from Dispose() and runs OnDispose, false is the finalizer path and runs
    /// OnFinalize, and both call Clear.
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
        // Once the explicit cleanup has run, the runtime no longer calls a finalizer for this
        // object, so the cleanup is not repeated.
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// All native pointers start null and both counters start at zero; the pointers must be
    /// assigned before any query runs.
    /// </summary>
    public SummaryDotNet(IUnityContainer container) : base()
    {
        this.container = container;
        m_pSalarySystem = null;
        m_pChainItemList = null;
        m_pExtSummary = null;
        m_pStatSummary = null;
        m_nAgrCount = 0;
        m_bFormula = 0;
    }

    public virtual int GetComponentCount()
    {
        // Moves the salary system pointer forward by 124 bytes, treats that address as the private
        // salary system and fetches its component array.
        CAmComponentArr* components = (CAmComponentArr*)NativeMethods.CPrivateAmSalarySystemGetComponentArrayPtr((CPrivateAmSalarySystem*)((byte*)m_pSalarySystem + 124), 4);
        return NativeMethods.CAmComponentArrSize(components);
    }

    public virtual long GetComponent(int nComponentNo)
    {
        CAmSalaryComponent* component;
        CAmComponentArr* components;
        // nComponentNo is one-based, so 1 gives index 0 and 0 wraps to 65535. Unlike
        // DoSummaryGroupBy, this method does not compare the index with the array size.
        ushort index = (ushort)(nComponentNo-1);
        components = (CAmComponentArr*)NativeMethods.CPrivateAmSalarySystemGetComponentArrayPtr((CPrivateAmSalarySystem*)((byte*)m_pSalarySystem + 124), 4);
        component = (CAmSalaryComponent*)NativeMethods.CAmComponentArrGetComponentPtr(components, index);
        // Builds the result from the component's raw memory. The low byte of its second 32-bit
        // word goes to bits 16–23 and its first 16-bit word goes to bits 0–15, so a first word of
        // 0x0102 and a second word of 0x37 give 0x370102.
        return ((*(((int*)component)+1)&0xff)<<16)|*(ushort*)component;
    }

    public virtual int GetGroupCount()
    {
        CAmSalaryStat* stat;
        if (m_pStatSummary != null)
        {
            stat = m_pStatSummary;
        }
        else
        {
            stat = (CAmSalaryStat*)m_pExtSummary;
        }
        CAmExtSummary* summary = (CAmExtSummary*)stat;
        // Passes the extended part of the chosen summary to CSummaryGetPeriodsArray and returns
        // that integer as the group count.
        return NativeMethods.CSummaryGetPeriodsArray((CSummary*)NativeMethods.CAmExtSummGetExtended(summary));
    }

    public virtual long GetGroup(int nGroupPeriodNo)
    {
        CAmSalaryStat* stat;
        if (m_pStatSummary != null)
        {
            stat = m_pStatSummary;
        }
        else
        {
            stat = (CAmSalaryStat*)m_pExtSummary;
        }
        CAmSalPeriodArray* periods;
        ushort index;
        CAmExtSummary* summary = (CAmExtSummary*)stat;
        // Group number 1 reads element 0 of the extended periods array, and the element's first 32
        // bits are returned widened to long.
        index = (ushort)(nGroupPeriodNo - 1);
        periods = (CAmSalPeriodArray*)NativeMethods.CAmExtSummGetExtended(summary);
        return *(int*)NativeMethods.CWagArraysAccessorGetPeriodsArrayElemAt((CSummary*)periods, (uint)index);
    }

    public virtual int DoSummaryGroupBy(long lEmployee, int nComponentNo)
    {
        CAmSalaryStat* stat;
        if (m_pStatSummary != null)
        {
            stat = m_pStatSummary;
        }
        else
        {
            stat = (CAmSalaryStat*)m_pExtSummary;
        }
        int result;
        CAmExtSummary* summary = (CAmExtSummary*)stat;
        // With neither summary set, the method returns 0 without calling native code.
        if (summary==null)
        {
            result = 0;
        }
        else
        {
            ushort index;
            int size;
            uint employeeId = (uint)lEmployee;
            index = (ushort)(nComponentNo-1);
            size = NativeMethods.CAmComponentArrSize(NativeMethods.CAmExtSummGetComponentArrayPtr((CAmSummary*)summary));
            // Rejects component numbers past the end of the summary's component array. For
            // example, with size 5, nComponentNo 6 gives index 5, which fails 5 < 5. nComponentNo
            // 0 wraps to 65535 and fails as well unless the array is that large.
            if (index>=(ushort)size)
            {
                result = 0;
            }
            else
            {
                // The count is cached because AggregateDataGroupBy uses it as the upper bound for
                // value numbers.
                m_nAgrCount = NativeMethods.CAmExtSummDoGroupBy(summary, employeeId, index);
                result = m_nAgrCount;
            }
        }
        return result;
    }

    public virtual void AggregateDataGroupBy(int nValueNo)
    {
        CAmSalaryStat* stat;
        if (m_pStatSummary != null)
        {
            stat = m_pStatSummary;
        }
        else
        {
            stat = (CAmSalaryStat*)m_pExtSummary;
        }
        ushort index;
        CAmExtSummary* summary = (CAmExtSummary*)stat;
        if (summary!=null)
        {
            index = (ushort)(nValueNo-1);
            // The formula runs only for value numbers 1 to m_nAgrCount, so a count of 3 allows 1,
            // 2 and 3. The explicit -1 test is needed because -1 cast to ushort is 65535, which
            // would let almost any index through.
            if (m_nAgrCount!=-1&&index<(ushort)m_nAgrCount)
                NativeMethods.CAmExtSummFormulaGroupBy(summary, index, 0u);
        }
    }

    public virtual void CreateValueArrays(int nArrCount)
    {
        CAmSalaryStat* stat;
        if (m_pStatSummary != null)
        {
            stat = m_pStatSummary;
        }
        else
        {
            stat = (CAmSalaryStat*)m_pExtSummary;
        }
        CAmExtSummary* summary = (CAmExtSummary*)stat;
        if (summary!=null)
        {
            ushort arrCount;
            // The count is cut to 16 bits, so 65537 becomes 1.
            arrCount = (ushort)nArrCount;
            NativeMethods.CAmExtSummCreateValueArrays((CAmSummary*)summary, arrCount);
        }
    }

    public virtual float GetFloatValue(SummaryValueCorrect okresyKor, int nValueNr, SummaryTableCorrect tabKorekta)
    {
        CAmSalaryStat* stat;
        if (m_pStatSummary != null)
        {
            stat = m_pStatSummary;
        }
        else
        {
            stat = (CAmSalaryStat*)m_pExtSummary;
        }
        uint table;
        CAmExtSummary* summary = (CAmExtSummary*)stat;
        float value = 0.0f;
        if (summary!=null)
        {
            ushort index;
            uint period = (uint)okresyKor;
            index = (ushort)(nValueNr-1);
            // Any table selector other than 2 is turned into 1, so only those two table numbers
            // reach the native aggregation call.
            table = (uint)tabKorekta;
            if (table!=2u)
                table = 1u;
            // The result stays 0.0f unless the component index fits the component array and the
            // chain item lookup for this period returns non-zero. When both hold, the native
            // aggregation is narrowed to float.
            if (index<NativeMethods.CAmComponentArrSize(NativeMethods.CAmExtSummGetComponentArrayPtr((CAmSummary*)summary))&&NativeMethods.CAmExtSummExtendedGetAmExtSummChainItem((CAmSummary*)summary, period, 1u)!=0)
            {
                value = (float)NativeMethods.CAmExtSummGetAggregation((CAmSummary*)summary, period, index, table);
            }
        }
        return value;
    }

    /// <summary>
    /// Same lookup as the overload above, with an array number passed where that one passes the
    /// period.
    /// </summary>
    public virtual float GetFloatValue(int nArrNo, int nComponentNo, SummaryTableCorrect tabKorekta)
    {
        CAmSalaryStat* stat;
        if (m_pStatSummary != null)
        {
            stat = m_pStatSummary;
        }
        else
        {
            stat = (CAmSalaryStat*)m_pExtSummary;
        }
        uint table;
        CAmExtSummary* summary = (CAmExtSummary*)stat;
        float value = 0.0f;
        if (summary!=null)
        {
            ushort index;
            uint arrNo = (uint)nArrNo;
            index = (ushort)(nComponentNo-1);
            table = (uint)tabKorekta;
            if (table!=2u)
                table = 1u;
            if (index<NativeMethods.CAmComponentArrSize(NativeMethods.CAmExtSummGetComponentArrayPtr((CAmSummary*)summary))&&NativeMethods.CAmExtSummExtendedGetAmExtSummChainItem((CAmSummary*)summary, arrNo, 1u)!=0)
            {
                value = (float)NativeMethods.CAmExtSummGetAggregation((CAmSummary*)summary, arrNo, index, table);
            }
        }
        return value;
    }

    /// <summary>
    /// Same lookup again, but the long period is cut to its low 32 bits, so 0x100000005 becomes 5.
    /// </summary>
    public virtual float GetFloatValue(long lPeriod, int nComponentNo, SummaryTableCorrect tabKorekta)
    {
        CAmSalaryStat* stat;
        if (m_pStatSummary != null)
        {
            stat = m_pStatSummary;
        }
        else
        {
            stat = (CAmSalaryStat*)m_pExtSummary;
        }
        uint table;
        CAmExtSummary* summary = (CAmExtSummary*)stat;
        float value = 0.0f;
        if (summary!=null)
        {
            ushort index;
            uint period = (uint)lPeriod;
            index = (ushort)(nComponentNo-1);
            table = (uint)tabKorekta;
            if (table!=2u)
                table = 1u;
            if (index<NativeMethods.CAmComponentArrSize(NativeMethods.CAmExtSummGetComponentArrayPtr((CAmSummary*)summary))&&NativeMethods.CAmExtSummExtendedGetAmExtSummChainItem((CAmSummary*)summary, period, 1u)!=0)
            {
                value = (float)NativeMethods.CAmExtSummGetAggregation((CAmSummary*)summary, period, index, table);
            }
        }
        return value;
    }

    public virtual int GetDiffArraySize()
    {
        CAmSalaryStat* stat;
        if (m_pStatSummary != null)
        {
            stat = m_pStatSummary;
        }
        else
        {
            stat = (CAmSalaryStat*)m_pExtSummary;
        }
        CAmExtSummary* summary = (CAmExtSummary*)stat;
        // Returns the size of the diff array, read from the same preferred summary.
        return NativeMethods.CAmDiffArrSize(NativeMethods.CAmExtSummGetDiffArrayPtr(summary));
    }

    public virtual int GetDiffCompIndex(int nComponentNo)
    {
        CAmSalaryStat* stat;
        if (m_pStatSummary != null)
        {
            stat = m_pStatSummary;
        }
        else
        {
            stat = (CAmSalaryStat*)m_pExtSummary;
        }
        ushort index;
        CAmExtSummary* summary = (CAmExtSummary*)stat;
        // The one-based number becomes a zero-based index, and no size check is made before it is
        // passed as int to CAmComponentArrGetWPAmRozFlag on the diff array. The flag that comes
        // back is cast to int.
        index = (ushort)(nComponentNo-1);
        return (int)NativeMethods.CAmComponentArrGetWPAmRozFlag(NativeMethods.CAmExtSummGetDiffArrayPtr(summary), (int)index);
    }
}
