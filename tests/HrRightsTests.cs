/*
 * Checks the HR bridge classes resolved from a Unity container against native-style state held in
 * Module1 fields and NativeHeap blocks: signals, employee refresh, component values and event ids,
 * user rights, template access, wait cursors and the remaining managers. Host builds a fresh
 * container for each fact, mapping each unsafe interface to its concrete class. Several facts
 * write Module1 fields such as tuk, UserRights, PrawaDoDanychMgr and WaitCursorCount before
 * resolving, because the resolved objects act on what those fields hold.
 */
using System;
using System.Collections.Generic;
using AMEXT_HRMGR;
using AMEXT_MAINFRAME;
using AMEXT_PERMISION;
using AMEXT_REPORTMGR;
using AMEXT_TEMPLMGR;
using AMEXT_VALUEMGR;
using Sage.PL.Payroll.Interfaces.Business;
using Sage.PL.Payroll.Interfaces.Cpp;
using Unity;
using Xunit;

public unsafe class HrRightsTests
{
    private static IUnityContainer Host()
    {
        // A new container per call keeps registrations from carrying over between facts.
        IUnityContainer container = new UnityContainer();
        container.RegisterType<IHRMgrUnsafe, HRMgr>();
        container.RegisterType<IHRComponentUnsafe, HRComponent>();
        container.RegisterType<IMYValuesMgrUnsafe, MYValuesMgr>();
        container.RegisterType<IPermissionMgrUnsafe, PermissionMgrUnsafe>();
        container.RegisterType<ITemplateMgrUnsafe, TemplateMgrUnsafe>();
        container.RegisterType<IMainFrameUnSafe, AmExtMainFrame>();
        container.RegisterType<IReportMgrUnsafe, AmReportMgr>();
        container.RegisterType<ICppTempateMgr, HRCppTemplateMgr>();
        container.RegisterType<ICppUserMgr, HRUserMgrUI>();
        return container;
    }

    [Fact]
    public void HrManagerSwitchesSignalsAndRefreshesEmployees()
    {
        EmployeeMgr employees = new EmployeeMgr();
        // The EmployeeMgr tied to the block records the ids passed to it, which the later asserts
        // read back.
        Module1.tuk = (CEmployeeMgr*)NativeHeap.New(324, employees);
        IHRMgrUnsafe mgr = Host().Resolve<IHRMgrUnsafe>();

        mgr.SwitchOnSignals();
        Assert.True(NativeMethods.SignalLogOn);
        mgr.SwitchOffSignals();
        Assert.False(NativeMethods.SignalLogOn);
        // Ids are reinterpreted as unsigned, so -1 arrives as 4294967295.
        mgr.RefreshEmployees(new[] { 3, -1 });
        Assert.Equal(new uint[] { 3, 4294967295 }, employees.Refreshed);
        // An empty array refreshes nothing, leaving the count at 2.
        mgr.RefreshEmployees(new int[0]);
        Assert.Equal(2, employees.Refreshed.Count);
        mgr.Dispose();
    }

    [Fact]
    public void HrComponentAddsValuesAndGivesTheOneInForce()
    {
        IHRComponentUnsafe component = Host().Resolve<IHRComponentUnsafe>();
        // The native pointer is set on the concrete HRComponent, since the interface does not
        // expose it.
        CAmHRComponent* native = NativeMethods.CreateHRComponent();
        ((HRComponent)component).m_pHRComponent = native;

        // A source index of -1 copies nothing, and the first value gets index 0.
        Assert.Equal(0, component.AddValue2(-1, false, false, new DateTime(2026, 1, 1), new DateTime(2026, 6, 30)));
        // The component's values are read back as pointers from the state NativeHeap keeps for the
        // block.
        CAmHRValue* first = (CAmHRValue*)NativeHeap.State<List<IntPtr>>(native)[0];
        first->m_dValue = 2500;
        first->m_sValue = ATL.ATLSQLOB.FF_STR_TYPE.Of("etat");
        // With the copy flag set, the new value at index 1 takes the first value's number and text
        // but keeps its own date range.
        Assert.Equal(1, component.AddValue2(0, false, true, new DateTime(2026, 7, 1), new DateTime(2026, 12, 31)));

        IHRValue value;
        // A date in the later range picks the second value, carrying the copied 2500 and text.
        Assert.True(component.GetCalcStateValue(out value, new DateTime(2026, 8, 1)));
        Assert.Equal((2500.0, "etat", new DateTime(2026, 7, 1), new DateTime(2026, 12, 31)), (value.Value, value.StrValue, value.BeginDate.Value, value.EndDate.Value));
        Assert.True(component.GetCalcStateValue(out value, new DateTime(2026, 3, 1)));
        Assert.Equal(new DateTime(2026, 6, 30), value.EndDate);
        // A date before every range finds nothing, returns false and sets value to null.
        Assert.False(component.GetCalcStateValue(out value, new DateTime(2025, 12, 31)));
        Assert.Null(value);

        component.SetEventID(77);
        // Only a positive id is stored: 0 and -5 leave 77 at byte offset 752 of the native block.
        component.SetEventID(0);
        component.SetEventID(-5);
        Assert.Equal(77, *(int*)((byte*)native + 752));
        component.Dispose();
    }

    [Fact]
    public void HrComponentCopiesOnlyWhenAskedAndBlockedOnlyWhenForced()
    {
        HRComponent component = new HRComponent(new UnityContainer()) { m_pHRComponent = NativeMethods.CreateHRComponent() };
        DateTime from = new DateTime(2026, 1, 1);
        DateTime to = new DateTime(2026, 1, 31);
        component.AddValue2(-1, false, false, from, to);
        CAmHRValue* blocked = (CAmHRValue*)NativeHeap.State<List<IntPtr>>(component.m_pHRComponent)[0];
        blocked->m_dValue = 9;
        // Flag 1 marks the source value as blocked.
        blocked->m_nFlags = 1;

        IHRValue value;
        component.AddValue2(0, false, false, from, to);
        component.GetCalcStateValue(out value, from);
        // Without the copy flag the new value starts at 0.
        Assert.Equal(0, value.Value);
        component.AddValue2(0, false, true, from, to);
        component.GetCalcStateValue(out value, from);
        // Copying is asked for but the source is blocked, so nothing is copied.
        Assert.Equal(0, value.Value);
        // The overload with the extra bool forces the copy of a blocked value, bringing 9 and the
        // Blocked mark.
        component.AddValue2(0, false, true, true, from, to);
        component.GetCalcStateValue(out value, from);
        Assert.Equal(9, value.Value);
        Assert.True(value.Blocked);
    }

    [Fact]
    public void ValuesManagerDisposes()
    {
        IMYValuesMgrUnsafe values = Host().Resolve<IMYValuesMgrUnsafe>();
        values.Dispose();
        Assert.IsType<MYValuesMgr>(values);
    }

    [Fact]
    public void UserRightsComeFromTheCurrentUserOnTheLow32Bits()
    {
        Module1.UserRights.Clear();
        Module1.UserRights.Add(5);
        IPermissionMgrUnsafe permissions = Host().Resolve<IPermissionMgrUnsafe>();
        Assert.True(permissions.hasLaw(5));
        // Only the low 32 bits are checked, so 0x100000005 matches right 5.
        Assert.True(permissions.hasLaw(0x100000005));
        Assert.False(permissions.hasLaw(6));
    }

    [Fact]
    public void TemplateAccessAsksTheDataRightsManager()
    {
        ITemplateMgrUnsafe templates = Host().Resolve<ITemplateMgrUnsafe>();
        Module1.PrawaDoDanychMgr = null;
        // With no data rights manager set, access is denied.
        Assert.False(templates.HasAccess(12));

        // The fact expects 12, held as (107, 12), to be granted, while 13, present only as (108,
        // 13), is denied.
        Module1.PrawaDoDanychMgr = (CPrawaDanychMgr*)NativeHeap.New(4, new HashSet<(int, int)> { (107, 12), (108, 13) });
        Assert.True(templates.HasAccess(12));
        Assert.False(templates.HasAccess(13));
        // Reset so later facts do not read this block.
        Module1.PrawaDoDanychMgr = null;
    }

    [Fact]
    public void WaitCursorStartsAndStops()
    {
        // WaitCursorCount is static, so it is zeroed before counting one start and one stop.
        Module1.WaitCursorCount = 0;
        IMainFrameUnSafe frame = Host().Resolve<IMainFrameUnSafe>();
        frame.StartWaitCursors();
        Assert.Equal(1, Module1.WaitCursorCount);
        frame.StopWaitCursors();
        Assert.Equal(0, Module1.WaitCursorCount);
    }

    [Fact]
    public void ReportTemplateAndUserManagersComeFromTheContainer()
    {
        IUnityContainer container = Host();
        container.Resolve<IReportMgrUnsafe>().Dispose();
        Assert.IsType<HRCppTemplateMgr>(container.Resolve<ICppTempateMgr>());
        Assert.IsType<HRUserMgrUI>(container.Resolve<ICppUserMgr>());
    }
}
