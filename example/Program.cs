/*
 * Main registers the library's implementations in a Unity container and registers the container
 * itself. It then adds two periods to the native period manager through Module1, resolves a period
 * item and prints it twice. Each Print call receives an id from FirstByOrder or LastByOrder. That
 * call runs before Print's body, because it is an argument, so Print reads Name and the dates
 * after it has run.
 */
using System;
using AMEXT_HRMGR;
using AMEXT_MAINFRAME;
using AMEXT_PERMISION;
using AMEXT_REPORTMGR;
using AMEXT_TEMPLMGR;
using AMEXT_VALUEMGR;
using Sage.PL.Payroll.Application;
using Sage.PL.Payroll.Interfaces.Business;
using Sage.PL.Payroll.Interfaces.Cpp;
using Unity;

/// <summary>
/// Does the host's part: registers the library's classes in the host's container, puts two pay
/// periods into the host's period manager and reads them back through the library.
/// </summary>
internal static unsafe class Program
{
    private static void Main()
    {
        IUnityContainer container = new UnityContainer();
        // Registers this same container under IUnityContainer, so classes resolved from it whose
        // constructors take an IUnityContainer, such as ZestawMgrDotNet and WorkMgrDotNet, receive
        // this instance.
        container.RegisterInstance(container);
        // These registrations use Unity's default transient lifetime, so every Resolve of one of
        // these interfaces builds a new instance of the mapped class.
        container.RegisterType<IPeriodItemUnsafe, PeriodItemDotNet>();
        container.RegisterType<IInfoDni, InfoDniDotNet>();
        container.RegisterType<IInfoPracUnsafe, InfoPracDotNet>();
        container.RegisterType<IInfoPracSimpleUnsafe, InfoPracSimpleDotNet>();
        container.RegisterType<IInfoPracaUnsafe, InfoPracaDotNet>();
        container.RegisterType<IInfoPozKsiegUnsafe, InfoPozKsiegDotNet>();
        container.RegisterType<IInfoElementZestawu, InfoElementZestawuDotNet>();
        container.RegisterType<IZestawMgrUnsafe, ZestawMgrDotNet>();
        container.RegisterType<ISummaryUnsafe, SummaryDotNet>();
        container.RegisterType<IHRComponentUnsafe, HRComponent>();
        container.RegisterType<IHRMgrUnsafe, HRMgr>();
        container.RegisterType<IMYValuesMgrUnsafe, MYValuesMgr>();
        container.RegisterType<IPermissionMgrUnsafe, PermissionMgrUnsafe>();
        container.RegisterType<ITemplateMgrUnsafe, TemplateMgrUnsafe>();
        container.RegisterType<IReportMgrUnsafe, AmReportMgr>();
        container.RegisterType<IMainFrameUnSafe, AmExtMainFrame>();
        container.RegisterType<ICppUserMgr, HRUserMgrUI>();
        container.RegisterType<ICppTempateMgr, HRCppTemplateMgr>();

        // Both periods go into the manager that GetPeriodMgr returns, with ids 101 and 102; the
        // period item resolved below is expected to read from that manager.
        CAmPeriodMgr* periods = Module1.GetPeriodMgr();
        Module1.AddPeriod(periods, 101, "Styczeń 2026", new DateTime(2026, 1, 1), new DateTime(2026, 1, 31));
        Module1.AddPeriod(periods, 102, "Luty 2026", new DateTime(2026, 2, 1), new DateTime(2026, 2, 28));

        // Resolution happens only after both periods are added, so the new item can find them.
        IPeriodItemUnsafe period = container.Resolve<IPeriodItemUnsafe>();
        Print("First", period.FirstByOrder(), period);
        Print("Last", period.LastByOrder(), period);
    }

    private static void Print(string which, long id, IPeriodItemUnsafe period)
    {
        // Placeholders 3 and 4 print the dates in the form year-month-day, joined by "..", after
        // the label, the id and the name.
        Console.WriteLine("{0}: {1} {2} {3:yyyy-MM-dd}..{4:yyyy-MM-dd}", which, id, period.Name, period.DataBegin, period.DataEnd);
    }
}
