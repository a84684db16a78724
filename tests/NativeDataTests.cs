/*
 * Checks the managed wrappers that read the payroll engine's native data: pay periods, posting
 * lines, component sets, payroll summaries and the formula parameter stack. Each test builds
 * native state through Module1, MM20 or NativeMethods, then reads it back through a wrapper and
 * its unsafe interface. The period manager is shared native state, so the tests that use it clear
 * its period list before adding their own.
 */
using System;
using System.Collections.Generic;
using AMEXT_FORMULA_PARAM_STACK;
using Sage.PL.Payroll.Application;
using Sage.PL.Payroll.Interfaces.Business;
using Sage.PL.Payroll.Interfaces.Business.Enums;
using Unity;
using Xunit;

public unsafe class NativeDataTests
{
    [Fact]
    public void PayPeriodsCopyTheFirstAndLastPeriod()
    {
        CAmPeriodMgr* mgr = Module1.GetPeriodMgr();
        // Clearing the list first keeps periods from other tests out of FirstByOrder and
        // LastByOrder.
        NativeHeap.State<List<IntPtr>>(mgr).Clear();
        // The raw writes below go to fixed offsets inside the first period's record; the asserts
        // read them back as Flags, Type, dat_wyplaty, IdPrev, Zestaw and RapSet1.
        byte* first = (byte*)Module1.AddPeriod(mgr, 101, "Styczeń", new DateTime(2026, 1, 1), new DateTime(2026, 1, 31));
        *(ushort*)(first + 12) = 3;
        *(ushort*)(first + 14) = 2;
        NativeMethods.FF_DATESetDate((ATL.Misc.FF_DATE*)(first + 78), 2026, 2, 10);
        *(int*)(first + 28) = -1;
        *(int*)(first + 50) = 44;
        *(int*)(first + 62) = 9;
        Module1.AddPeriod(mgr, 102, "Luty", new DateTime(2026, 2, 1), new DateTime(2026, 2, 28));

        // FirstByOrder fills the wrapper's properties from period 101 and returns its id;
        // LastByOrder later overwrites the same properties from period 102.
        IPeriodItemUnsafe period = new PeriodItemDotNet();
        Assert.Equal(101, period.FirstByOrder());
        PeriodItemDotNet p = (PeriodItemDotNet)period;
        Assert.Equal("Styczeń", p.Name);
        Assert.Equal((3, 2), (p.Flags, p.Type));
        Assert.Equal(new DateTime(2026, 1, 31), p.DataEnd);
        Assert.Equal(new DateTime(2026, 2, 10), p.dat_wyplaty);
        // PeriodZUS was never written, so its zeroed date reads back as DateTime.MinValue.
        Assert.Equal(DateTime.MinValue, p.PeriodZUS);
        // IdPrev was written as the int -1; its 32 bits read as unsigned give 4294967295.
        Assert.Equal((4294967295L, 44L, 9L), (p.IdPrev, p.Zestaw, p.RapSet1));

        Assert.Equal(102, period.LastByOrder());
        Assert.Equal("Luty", p.Name);
        Assert.Equal(new DateTime(2026, 2, 1), p.DataBegin);
    }

    [Fact]
    public void PayPeriodsReadZeroAndClearedDatesWithoutPeriods()
    {
        CAmPeriodMgr* mgr = Module1.GetPeriodMgr();
        NativeHeap.State<List<IntPtr>>(mgr).Clear();
        // With no periods both lookups return 0 and reset Id and DataBegin, while Name keeps the
        // value set here.
        PeriodItemDotNet p = new PeriodItemDotNet { Id = 5, DataBegin = DateTime.Now, Name = "kept" };
        Assert.Equal(0, p.FirstByOrder());
        Assert.Equal(0, p.LastByOrder());
        Assert.Equal((0L, DateTime.MinValue, "kept"), (p.Id, p.DataBegin, p.Name));
    }

    [Fact]
    public void PostingLinesWalkTheHostsList()
    {
        CPozKsiegElemList* list = MM20.NewList();
        // Flags 2 and 3 drive IsParallel below: the first line reads 0, the second 1. _IdZakladu
        // -1 comes back as IdComp 4294967295.
        MM20.Append(list, new CPozKsiegElem { _flags = 2, _value = 1.5, _Konto_WN = ATL.ATLSQLOB.FF_STR_TYPE.Of("201"), _IdZakladu = -1 });
        MM20.Append(list, new CPozKsiegElem { _flags = 3, _value = 7, _Konto_WN = ATL.ATLSQLOB.FF_STR_TYPE.Of("202"), _IdZakladu = 4 });
        InfoPozKsiegDotNet lines = new InfoPozKsiegDotNet { m_pLstPoz = list };
        IInfoPozKsiegUnsafe cursor = lines;

        // GetNext on a fresh cursor moves to the first line and copies its fields; 1.5 comes back
        // as a float and an unset Multiplier reads as "".
        Assert.Equal(1, cursor.GetNext());
        Assert.Equal(("201", 1.5f, 4294967295L, ""), (lines.AccountWn, lines.Value, lines.IdComp, lines.Multiplier));
        Assert.Equal(0, cursor.IsParallel());
        Assert.Equal(1, cursor.GetNext());
        Assert.Equal(1, cursor.IsParallel());
        // Past the end GetNext returns 0 and keeps the last line's fields; the next GetPrev still
        // lands on "202", so the failed step left the cursor beyond the tail.
        Assert.Equal(0, cursor.GetNext());
        Assert.Equal("202", lines.AccountWn);
        Assert.Equal(1, cursor.GetPrev());
        Assert.Equal("202", lines.AccountWn);
        Assert.Equal(1, cursor.GetPrev());
        Assert.Equal(0, cursor.GetPrev());

        // GetAt is zero-based: index 1 is the second line (IdComp 4), while 2 and -1 return 0.
        Assert.Equal(1, cursor.GetAt(1));
        Assert.Equal(4, lines.IdComp);
        Assert.Equal(0, cursor.GetAt(2));
        Assert.Equal(0, cursor.GetAt(-1));
        // A wrapper with no list returns 0 from every move, so the sum is 0.
        Assert.Equal(0, new InfoPozKsiegDotNet().GetNext() + new InfoPozKsiegDotNet().GetPrev() + new InfoPozKsiegDotNet().GetAt(0));
    }

    [Fact]
    public void ComponentSetsLoadFromTheSetsManager()
    {
        // Zestawy maps a set id to its elements; Load(7) reads this entry.
        NativeMethods.Zestawy[7] = new List<ElementZestawu>
        {
            new ElementZestawu { IdElementu = 11, IdAtrybutu = 12, Numer = 1, Typ = 2, Flagi = 0xFFFFFFFF },
            new ElementZestawu { IdElementu = 21, IdAtrybutu = 22, Numer = 2, Typ = 3, Flagi = 1 },
        };
        IUnityContainer container = new UnityContainer();
        // Registering the element interface lets the resolved manager create its elements through
        // the container.
        container.RegisterType<IInfoElementZestawu, InfoElementZestawuDotNet>();
        IZestawMgrUnsafe sets = container.Resolve<ZestawMgrDotNet>();

        Assert.Equal(1, sets.Load(7));
        Assert.Equal(2, sets.Count());
        IInfoElementZestawu element;
        // GetAt is one-based here; indexes 0 and 3 return 0 and null the element. Flagi 0xFFFFFFFF
        // reads back as 4294967295, and IdZestawu is the loaded set id 7.
        Assert.Equal(1, sets.GetAt(out element, 1));
        Assert.Equal((7L, 11L, 12L, 1, 2, 4294967295L), (element.IdZestawu, element.IdElementu, element.IdAtrybutu, element.Numer, element.Typ, element.Flagi));
        Assert.Equal(1, sets.GetAt(out element, 2));
        Assert.Equal(21, element.IdElementu);
        Assert.Equal(0, sets.GetAt(out element, 0));
        Assert.Null(element);
        Assert.Equal(0, sets.GetAt(out element, 3));
        Assert.Null(element);

        // An id with no entry still loads with 1 but leaves the set empty.
        Assert.Equal(1, sets.Load(8));
        Assert.Equal(0, sets.Count());
        sets.Dispose();
    }

    /// <summary>
    /// Builds a salary system with components 0x1234 and 0x0042, a summary engine holding the same
    /// two plus a diff entry for 0x0042, and five values: employee 3 has 100 and 50 plus -20 in
    /// table 2 for 202601 and 70 for 202602; employee 4 has 1 for 202603. The engine comes back so
    /// a test can reach its lists.
    /// </summary>
    private static SummaryDotNet Summary(out SummaryEngine engine)
    {
        CAmSalarySystem* system = NativeMethods.CreateSalarySystem();
        // The component array is reached through the system's private part at a fixed offset.
        CAmComponentArr* components = NativeMethods.CPrivateAmSalarySystemGetComponentArrayPtr((CPrivateAmSalarySystem*)((byte*)system + 124), 4);
        NativeMethods.AddComponent(components, 0x1234, 5);
        NativeMethods.AddComponent(components, 0x0042, 1);
        CAmExtSummary* summary = NativeMethods.CreateSummary();
        engine = NativeMethods.Summary(summary);
        NativeMethods.AddComponent(engine.Components, 0x1234, 5);
        NativeMethods.AddComponent(engine.Components, 0x0042, 1);
        NativeMethods.AddComponent(engine.Diff, 0x0042, 1, 1);
        engine.Values.Add(new SummaryValue { Employee = 3, Period = 202601, Component = 0, Value = 100 });
        engine.Values.Add(new SummaryValue { Employee = 3, Period = 202601, Component = 0, Value = 50 });
        engine.Values.Add(new SummaryValue { Employee = 3, Period = 202601, Component = 0, Table = 2, Value = -20 });
        engine.Values.Add(new SummaryValue { Employee = 3, Period = 202602, Component = 0, Value = 70 });
        engine.Values.Add(new SummaryValue { Employee = 4, Period = 202603, Component = 0, Value = 1 });
        return new SummaryDotNet(new UnityContainer()) { m_pSalarySystem = system, m_pExtSummary = summary };
    }

    [Fact]
    public void PayrollSummaryGroupsAndAggregates()
    {
        SummaryEngine engine;
        ISummaryUnsafe summary = Summary(out engine);
        Assert.Equal(2, summary.GetComponentCount());
        // The expected 0x051234 is the 5 passed with 0x1234 placed above its low 16 bits.
        Assert.Equal(0x051234, summary.GetComponent(1));

        summary.CreateValueArrays(2);
        // Employee 3's two periods become groups 1 and 2, in the order 202601, 202602.
        Assert.Equal(2, summary.DoSummaryGroupBy(3, 1));
        Assert.Equal(2, summary.GetGroupCount());
        Assert.Equal(202602, summary.GetGroup(2));
        // Only group 1 is aggregated: base 100 + 50 = 150, table 2's -20 lands in Correction, and
        // 202602 stays 0. Passing 1 in place of the period key reads the same 150.
        summary.AggregateDataGroupBy(1);
        Assert.Equal(150f, summary.GetFloatValue(202601L, 1, SummaryTableCorrect.Base));
        Assert.Equal(-20f, summary.GetFloatValue(202601L, 1, SummaryTableCorrect.Correction));
        Assert.Equal(150f, summary.GetFloatValue(1, 1, SummaryTableCorrect.Base));
        Assert.Equal(0f, summary.GetFloatValue(202602L, 1, SummaryTableCorrect.Base));
        Assert.Equal(0f, summary.GetFloatValue(SummaryValueCorrect.Corrected, 1, SummaryTableCorrect.Base));
        Assert.Equal(1, summary.GetDiffArraySize());
        // The diff array holds the single entry added for 0x0042.
        Assert.Equal(1, summary.GetDiffCompIndex(1));
    }

    [Fact]
    public void PayrollSummaryRangeTableAndPrecedenceRules()
    {
        SummaryEngine engine;
        SummaryDotNet summary = Summary(out engine);
        Assert.Equal(2, summary.DoSummaryGroupBy(3, 1));
        // Of the second arguments tried, only 1 produces groups; 3 and 0 return 0.
        Assert.Equal(0, summary.DoSummaryGroupBy(3, 3));
        Assert.Equal(0, summary.DoSummaryGroupBy(3, 0));
        summary.AggregateDataGroupBy(3);
        // Aggregating group 2 yields 70 for 202602, read here even with the undefined table value
        // 7.
        summary.AggregateDataGroupBy(2);
        Assert.Equal(70f, summary.GetFloatValue(202602L, 1, (SummaryTableCorrect)7));
        // Component 3 reads 0, and 202603 belongs to employee 4, who is not in these groups.
        Assert.Equal(0f, summary.GetFloatValue(202602L, 3, SummaryTableCorrect.Base));
        Assert.Equal(0f, summary.GetFloatValue(202603L, 1, SummaryTableCorrect.Base));

        SummaryEngine other;
        SummaryDotNet stat = Summary(out other);
        // With m_pStatSummary pointed at a second engine built the same way, employee 4 groups to
        // its single period 202603.
        summary.m_pStatSummary = (CAmSalaryStat*)stat.m_pExtSummary;
        Assert.Equal(1, summary.DoSummaryGroupBy(4, 1));
        Assert.Equal(202603, summary.GetGroup(1));

        // Clear drops groups and aggregates, so grouping and reading both return 0 afterwards.
        summary.Clear();
        Assert.Equal(0, summary.DoSummaryGroupBy(3, 1));
        Assert.Equal(0f, summary.GetFloatValue(202601L, 1, SummaryTableCorrect.Base));
    }

    [Fact]
    public void FormulaParamStackDisposeFreesTheHostsStack()
    {
        CFormulaParamStack* stack = NativeMethods.CreateFormulaParamStack();
        AmFormulaParamStack owner = new AmFormulaParamStack { formulaParamStack = stack };
        // Dispose releases the natively allocated stack, which IsLive then reports as gone, and
        // nulls the field.
        owner.Dispose();
        Assert.False(NativeHeap.IsLive(stack));
        Assert.True(owner.formulaParamStack == null);
    }
}
