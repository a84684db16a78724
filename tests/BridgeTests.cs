/*
 * xUnit tests that call Module1's bridge methods against in-memory registries and blocks from
 * NativeHeap, then check the answers and the state left behind. Native objects are NativeHeap
 * blocks whose fields the tests write and read at fixed byte offsets. Services come from a Unity
 * container that the tests fill. Module1's statics and the registries outlive a test, so the
 * constructor resets them all before each test. The tests rely on xUnit running the tests of one
 * class one after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Forte.Kadry.X3;
using Forte.Kadry.X3.Structures;
using Forte.Kadry.X3.UI;
using Sage.PL.CommonDocuments.Client;
using Sage.PL.Documents.Services;
using Sage.PL.DocumentsSystem;
using Sage.PL.DocumentsSystem.Services;
using Sage.PL.Payroll.Application;
using Sage.PL.Payroll.PersonalFiles.ApplicationLayer;
using Sage.PL.Payroll.PersonalFiles.Interfaces;
using Sage.PL.Tools;
using Symfonia.Common.Defs;
using Symfonia.Common.Subjects.Employees;
using Symfonia.Common.Subjects.Persons;
using Unity;
using Xunit;
using PfState = PersonalFilesConectedState.State_conection_personal_FILES;

public unsafe class BridgeTests
{
    /// <summary>
    /// API version 4 lies inside the 3 to 5 synchronisation range, so aerq answers true until a
    /// test changes APIVersion.
    /// </summary>
    private readonly ConnectionManager conn = new ConnectionManager { UserConnectionActive = true, APIVersion = 4, MinApiVersionForSynchronization = 3, MaxApiVersionForSynchronization = 5 };
    /// <summary>
    /// Tests change LegacyConnection and AdminConnection on this same object after registering it,
    /// and the bridge sees those changes.
    /// </summary>
    private readonly PersonalFilesSettings settings = new PersonalFilesSettings { AdminConnection = new ServiceConnectionData { IsLocalService = true, LocalDBConnectionString = "db" } };
    /// <summary>
    /// The gated test adds this id to the admins, and one test sets it to null before calling aemh.
    /// </summary>
    private readonly UserSettingSynchronization sync = new UserSettingSynchronization { CurrentUserIdPersonalFiles = Guid.NewGuid() };

    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every test and clears what
    /// earlier tests left in shared statics.
    /// </summary>
    public BridgeTests()
    {
        FDocumentsPK.Documents.Clear();
        FDocumentsPK.Dimensions.Clear();
        FEmployees.Registry.Clear();
        FPersons.Registry.Clear();
        FDocuments.Store.Clear();
        DocumentsSystemManager.AuthorizedTypes.Clear();
        ClientFacade.IsInitialized = ClientFacade.IsAutomationBusy = ClientFacade.IsInPresumedAgreementMode = false;
        ClientFacade.ShownLinks.Clear();
        ParametersService.BoolParameters.Clear();
        // A fresh container drops earlier registrations, such as Failing. In the throwing-services
        // test, the first round depends on having no registrations at all.
        DIContainer.Container = new UnityContainer();
        // With both pointers null, the LoadEmployee family answers 0, which the employee-loading
        // test checks first.
        Module1.tuk = null;
        Module1.zgm = null;
        Module1.zij = Module1.zik = Module1.zil = Module1.tua = 0;
        Module1.CurrentUser = 0;
        Module1.PackageX3 = false;
        Module1.UserRights.Clear();
        Module1.StoredParameters.Clear();
        Module1.Signals.Clear();
        Module1.ReportedResults.Clear();
        Module1.DocumentXml.Clear();
        Module1.KsiegowaniaOutput.Clear();
    }

    /// <summary>
    /// Only whether a registry entry is present, absent or null matters. Id stays 0.
    /// </summary>
    private class Subject : IEmployee, IPerson
    {
        public int Id { get; }
    }

    /// <summary>
    /// Only TypeId is read. SetUpClient authorises documents by it.
    /// </summary>
    private class Document : Sage.PL.Documents.IDocument
    {
        public IIdentifier TypeId { get; set; }
    }

    /// <summary>
    /// Every member throws InvalidOperationException. The class is registered for both interfaces,
    /// so the bridge meets throwing services in place of missing ones.
    /// </summary>
    private class Failing : IConnectionManager, IPersonalFilesSettings
    {
        public int MinApiVersionForSynchronization => throw new InvalidOperationException();
        public int MaxApiVersionForSynchronization => throw new InvalidOperationException();
        public bool IsConnectionActive(bool bAdmin) => throw new InvalidOperationException();
        public int GetAPIVersion() => throw new InvalidOperationException();
        public IServiceConnectionData GetAdminConnectionData() => throw new InvalidOperationException();
        public bool MigrateConnectionSettings() => throw new InvalidOperationException();
    }

    /// <summary>
    /// Registers the three field objects themselves, not copies, so later changes to conn, settings
    /// or sync reach the bridge. Sets user 7 as the current user.
    /// </summary>
    private void RegisterPersonalFiles()
    {
        DIContainer.Container.RegisterInstance<IConnectionManager>(conn);
        DIContainer.Container.RegisterInstance<IPersonalFilesSettings>(settings);
        DIContainer.Container.RegisterInstance<IUserSettingSynchronization>(sync);
        Module1.CurrentUser = 7;
    }

    /// <summary>
    /// The state is the pair of ints at +104 and +108. Passing -1 starts them at a value distinct
    /// from the 0 and 1 that aemh writes in these tests.
    /// </summary>
    private static PersonalFilesConectedState* NewState(int connected, int mapped)
    {
        byte* state = (byte*)NativeHeap.New(112);
        *(int*)(state + 104) = connected;
        *(int*)(state + 108) = mapped;
        return (PersonalFilesConectedState*)state;
    }

    private static (int, int) Flags(PersonalFilesConectedState* state)
    {
        return (*(int*)((byte*)state + 104), *(int*)((byte*)state + 108));
    }

    private static void AddDocument(int id, int period, string status)
    {
        FDocumentsPK.Documents.Add(new DocumentPK { Id = id, PeriodId = period, Status = status });
    }

    /// <summary>
    /// Each record goes into the manager's Employees when Cached is false and into the cache
    /// otherwise. One id may be put in both, with different values, to show which source wins.
    /// </summary>
    private static void SetUpEmployees(params (uint Id, uint Value, bool Cached)[] records)
    {
        EmployeeMgr mgr = new EmployeeMgr();
        Dictionary<uint, CAmEmployee> cache = new Dictionary<uint, CAmEmployee>();
        foreach ((uint id, uint value, bool cached) in records)
        {
            (cached ? cache : mgr.Employees)[id] = new CAmEmployee { Param08 = value };
        }
        // The manager block carries the EmployeeMgr as its NativeHeap state, and the zgm block
        // carries the cache dictionary.
        Module1.tuk = (CEmployeeMgr*)NativeHeap.New(324, mgr);
        Module1.zgm = (OptiReadMgr*)NativeHeap.New(4, cache);
    }

    /// <summary>
    /// Leaves the client busy and in presumed-agreement mode and allows sending unsigned documents.
    /// Returns the id of a stored document whose type is authorised. Tests then flip IsInitialized
    /// and IsAutomationBusy to pick a case.
    /// </summary>
    private static Guid SetUpClient()
    {
        ClientFacade.IsAutomationBusy = ClientFacade.IsInPresumedAgreementMode = true;
        ParametersService.BoolParameters[ParametersFuncionality.EDF_Allow_Sending_NotSigned] = true;
        Guid docId = Guid.NewGuid();
        Guid typeId = Guid.NewGuid();
        FDocuments.Store[docId] = new Document { TypeId = new CIdentifier(0, typeId) };
        DocumentsSystemManager.AuthorizedTypes.Add(typeId);
        return docId;
    }

    /// <summary>
    /// Each char narrows to one byte, so the text should be ASCII, as the GUIDs and names passed
    /// here are. The trailing \0 ends the C string.
    /// </summary>
    private static sbyte[] Z(string text)
    {
        return (text + "\0").Select(c => (sbyte)c).ToArray();
    }

    [Fact]
    public void AccountingDocumentStatusAndBIDimensionFilterTheirOwnRecords()
    {
        AddDocument(7, 1, "GE");
        AddDocument(8, 3, "ST");
        AddDocument(9, 2, "XX");
        FDocumentsPK.Dimensions[10] = new ClasificationDimension { DimOrderBI = 4 };
        // Document 7 has only "GE" and answers 1. Period 3 has only "ST" and also answers 1.
        // Document 9's "XX" is never asked for.
        Assert.Equal(1, Module1.GetDocumentsPkStatusByDocument(7));
        Assert.Equal(1, Module1.GetDocumentsPkStatusByPeriod(3));
        Assert.Equal(4, Module1.GetBIDimensionForDictionary(10));
    }

    [Fact]
    public void DocumentStatusScaleKeepsTwoAndBIDimensionWithoutOrderIsMinusOne()
    {
        // With no documents, both lookups answer 0.
        Assert.Equal(0, Module1.GetDocumentsPkStatusByDocument(7));
        Assert.Equal(0, Module1.GetDocumentsPkStatusByPeriod(1));
        AddDocument(7, 1, "XX");
        AddDocument(7, 1, "GE");
        AddDocument(8, 2, "SE");
        AddDocument(8, 2, "ER");
        // Document 7, and with it period 1, holds "XX" and "GE" and answers 2. Document 8 holds
        // "SE" and "ER" and answers 1.
        Assert.Equal(2, Module1.GetDocumentsPkStatusByDocument(7));
        Assert.Equal(2, Module1.GetDocumentsPkStatusByPeriod(1));
        Assert.Equal(1, Module1.GetDocumentsPkStatusByDocument(8));
        FDocumentsPK.Dimensions[11] = new ClasificationDimension();
        // A dimension with no DimOrderBI and an unknown dictionary id 12 both answer -1.
        Assert.Equal(-1, Module1.GetBIDimensionForDictionary(11));
        Assert.Equal(-1, Module1.GetBIDimensionForDictionary(12));
    }

    [Fact]
    public void EmployeeAndPersonExistOnlyForARegisteredRecordWithNonZeroId()
    {
        FEmployees.Registry[0] = new Subject();
        FEmployees.Registry[5] = new Subject();
        FEmployees.Registry[6] = null;
        FPersons.Registry[0] = new Subject();
        FPersons.Registry[8] = new Subject();
        FPersons.Registry[9] = null;
        // Employee ids traced: 5 is registered and gives 1. Id 0 is registered but is zero and
        // gives 0. Id 6 is registered as null and gives 0. Id 8 exists only as a person and gives
        // 0. Id 77 is absent and gives 0.
        Assert.Equal(new[] { 1, 0, 0, 0, 0 }, new[] { 5u, 0u, 6u, 8u, 77u }.Select(id => Module1.EmployeeExists(null, id)).ToArray());
        // The same trace runs with the registries swapped: person 8 gives 1, and employee-only 5
        // gives 0.
        Assert.Equal(new[] { 1, 0, 0, 0, 0 }, new[] { 8u, 0u, 9u, 5u, 77u }.Select(id => Module1.PersonExists(null, id)).ToArray());
    }

    [Fact]
    public void LoadEmployeeReadsTheManagerAndAnswersZeroWithoutIt()
    {
        CAmEmployee empl = default;
        Assert.Equal(0, Module1.LoadEmployee(&empl, 5));
        Assert.Equal(0, Module1.LoadEmployeeFull(&empl, 5));
        Assert.Equal(0, Module1.LoadEmployeeCached(&empl, 5));
        Assert.Equal(0, Module1.LoadEmployeeAndCache(&empl, 5));
        SetUpEmployees((5, 50, false), (6, 60, false));
        Assert.Equal(1, Module1.LoadEmployee(&empl, 5));
        Assert.Equal(50u, empl.Param08);
        Assert.Equal(1, Module1.LoadEmployeeFull(&empl, 6));
        Assert.Equal(60u, empl.Param08);
        Assert.Equal(0, Module1.LoadEmployee(&empl, 7));
    }

    [Fact]
    public void CachedLoadsPreferTheCacheAndOnlyAndCacheStoresSuccessfulLoads()
    {
        // Id 5 is 50 in the manager and 55 in the cache. Id 6 is only in the manager.
        SetUpEmployees((5, 50, false), (5, 55, true), (6, 60, false));
        Dictionary<uint, CAmEmployee> cache = NativeHeap.State<Dictionary<uint, CAmEmployee>>(Module1.zgm);
        CAmEmployee empl = default;
        // The cached load gives 55, not 50, so the cache is read before the manager.
        Assert.Equal(1, Module1.LoadEmployeeCached(&empl, 5));
        Assert.Equal(55u, empl.Param08);
        Assert.Equal(1, Module1.LoadEmployeeCached(&empl, 6));
        Assert.Equal(60u, empl.Param08);
        // A cached load that falls back to the manager does not write into the cache.
        Assert.False(cache.ContainsKey(6));
        Assert.Equal(1, Module1.LoadEmployeeAndCache(&empl, 5));
        Assert.Equal(55u, empl.Param08);
        Assert.Equal(1, Module1.LoadEmployeeAndCache(&empl, 6));
        // LoadEmployeeAndCache found 6 only in the manager and stored it, with 60, in the cache.
        Assert.Equal(60u, cache[6].Param08);
        Assert.Equal(0, Module1.LoadEmployeeCached(&empl, 7));
        Assert.Equal(0, Module1.LoadEmployeeAndCache(&empl, 7));
        // Failed loads answer 0 and add nothing.
        Assert.False(cache.ContainsKey(7));
    }

    [Fact]
    public void ReadWay2SwitchFollowsZikAndNestedSwitchesRestoreTheOuterValues()
    {
        CHRCompReadWay2Switch* outer = (CHRCompReadWay2Switch*)NativeHeap.New(4);
        CHRCompReadWay2Switch* inner = (CHRCompReadWay2Switch*)NativeHeap.New(4);
        // Each row is (zik, nOn, on). With zik 0 the switch stays off even for nOn 1, and with zik
        // 1 it turns on even for nOn 0. With zik 2 it follows nOn.
        foreach ((int zik, int nOn, int on) in new[] { (0, 1, 0), (1, 0, 1), (2, 0, 0), (2, 1, 1) })
        {
            Module1.zik = zik;
            Module1.zil = Module1.zij = 0;
            Module1.EnterReadWay2Switch(outer, nOn, 9);
            // When on, zij takes the passed 9, and otherwise it stays 0: on times 9.
            Assert.Equal((on, on * 9), (Module1.zil, Module1.zij));
            Module1.EnterReadWay2Switch(inner, 1, 9);
            Module1.LeaveReadWay2Switch(inner);
            // Leaving the inner switch restores the outer value, and leaving the outer one
            // restores 0.
            Assert.Equal(on, Module1.zil);
            Module1.LeaveReadWay2Switch(outer);
            Assert.Equal(0, Module1.zil);
        }
        // tua trace: it starts at 3, entering with 1 and then 0 gives 0, leaving the inner gives
        // 1, and leaving the outer gives 3.
        Module1.tua = 3;
        Module1.EnterGetEmpCore((GetEmpCoreClass*)outer, 1);
        Module1.EnterGetEmpCore((GetEmpCoreClass*)inner, 0);
        Assert.Equal(0, Module1.tua);
        Module1.LeaveGetEmpCore((GetEmpCoreClass*)inner);
        Assert.Equal(1, Module1.tua);
        Module1.LeaveGetEmpCore((GetEmpCoreClass*)outer);
        Assert.Equal(3, Module1.tua);
    }

    [Fact]
    public void PersonalFilesConnectionIsRefreshedFromTheServices()
    {
        RegisterPersonalFiles();
        settings.LegacyConnection = new ServiceConnectionData { IsLocalService = false };
        // The legacy connection is set and not local, and both flags start at -1.
        PersonalFilesConectedState* state = NewState(-1, -1);
        Assert.True(Module1.aeme(state));
        Assert.True(Module1.aemf(state));
        Assert.NotNull(settings.LegacyConnection);
        // aemh clears the legacy connection, sets both flags to 1 and records exactly one signal,
        // 10450.
        Module1.aemh(state);
        Assert.Null(settings.LegacyConnection);
        Assert.Equal((1, 1), Flags(state));
        Assert.Equal(new[] { 10450 }, Module1.Signals);
        ushort check = 0;
        // aeqz answers 1 and writes 2 into check.
        Assert.Equal(1, Module1.aeqz(&check));
        Assert.Equal(2, check);
        Assert.True(Module1.aerq());
    }

    [Fact]
    public void GatedPersonalFilesPathsStayClosedBehindTheLicenceCheck()
    {
        RegisterPersonalFiles();
        UserPermissionPersonalFiles perms = new UserPermissionPersonalFiles();
        // Even with the user among the admins and user right 41 granted, the calls below stay
        // closed.
        perms.Admins.Add(sync.CurrentUserIdPersonalFiles.Value);
        DIContainer.Container.RegisterInstance<IUserPermissionPersonalFiles>(perms);
        Module1.UserRights.Add(41);
        PersonalFilesConectedState* state = NewState(-1, -1);
        // aemd answers Undefined and leaves both flags at -1. aeqy answers 0 and aerr answers
        // false.
        Assert.Equal((int)PfState.Undefined, Module1.aemd(state));
        Assert.Equal((-1, -1), Flags(state));
        Assert.Equal(0, Module1.aeqy());
        Assert.False(Module1.aerr());
    }

    [Fact]
    public void PersonalFilesChecksUseTheUserConnectionAndTheMappedUser()
    {
        RegisterPersonalFiles();
        // Only the admin connection is active now, so aeme answers false.
        conn.UserConnectionActive = false;
        conn.AdminConnectionActive = true;
        PersonalFilesConectedState* state = NewState(1, 1);
        Assert.False(Module1.aeme(state));
        // aerp answers true for true and false for false here.
        Assert.True(Module1.aerp(true));
        Assert.False(Module1.aerp(false));
        Assert.True(Module1.aemi(state));
        // Without a current user, aemi and aemf both answer false.
        Module1.CurrentUser = 0;
        Assert.False(Module1.aemi(state));
        Assert.False(Module1.aemf(state));
        Module1.CurrentUser = 7;
        // With no mapped personal-files user and no admin connection string, aemh writes 0 to both
        // flags, and aeqz writes 1.
        sync.CurrentUserIdPersonalFiles = null;
        settings.AdminConnection = new ServiceConnectionData { IsLocalService = true };
        Module1.aemh(state);
        Assert.Equal((0, 0), Flags(state));
        ushort check = 0;
        Assert.Equal(1, Module1.aeqz(&check));
        Assert.Equal(1, check);
        // aerk answers false until a legacy connection exists, and true once one is set.
        Assert.False(Module1.aerk());
        settings.LegacyConnection = new ServiceConnectionData();
        Assert.True(Module1.aerk());
    }

    [Fact]
    public void ApiVersionMustBeZeroOrWithinTheSynchronizationRange()
    {
        RegisterPersonalFiles();
        // Rows are (version, expected answer): 0 passes, as do the range ends 3 and 5. Versions 2,
        // 6 and -1 fail.
        foreach ((int version, bool ok) in new[] { (0, true), (3, true), (5, true), (2, false), (6, false), (-1, false) })
        {
            conn.APIVersion = version;
            Assert.Equal(ok, Module1.aerq());
        }
    }

    [Fact]
    public void PersonalFilesServicesThatThrowOrAreMissingGiveNegativeAnswers()
    {
        PersonalFilesConectedState* state = NewState(1, 1);
        Module1.CurrentUser = 7;
        // Round 0 runs with nothing registered, and round 1 with Failing registered for both
        // interfaces. Both rounds must give the same negative answers, with check left at 9, so no
        // exception reaches the test.
        for (int round = 0; round < 2; round++)
        {
            ushort check = 9;
            Assert.False(Module1.aeme(state));
            Assert.False(Module1.aemi(state));
            Assert.False(Module1.aemf(state));
            Assert.False(Module1.aerk());
            Assert.Equal(0, Module1.aeqz(&check));
            Assert.Equal(9, check);
            Failing failing = new Failing();
            DIContainer.Container.RegisterInstance<IConnectionManager>(failing);
            DIContainer.Container.RegisterInstance<IPersonalFilesSettings>(failing);
        }
    }

    [Fact]
    public void DocumentsClientShowsAuthorisedLinksAndStoresXml()
    {
        Guid docId = SetUpClient();
        ClientFacade.IsInitialized = true;
        ClientFacade.IsAutomationBusy = false;
        // fixed pins the bytes only inside this block, where the bridge reads them as a
        // zero-terminated string.
        fixed (sbyte* guid = Z(docId.ToString()))
        {
            Assert.Equal(1, Module1.aimh(guid));
            Assert.Equal(0, Module1.aijv(guid));
        }
        // The authorised document's link was shown once. aijv added nothing.
        Assert.Equal(new[] { docId }, ClientFacade.ShownLinks);
        Assert.Single(Module1.ReportedResults[1].Errors);
        Assert.Equal((0, 1, 1), (Module1.ailb(), Module1.ailc(), Module1.aild()));
        // The strings are pinned through GC handles, which stay until UnpinText frees them at the
        // end.
        ATL.CStringA key = new ATL.CStringA { text = NativeHeap.PinText(Z("k1")) };
        ATL.CStringA xml = new ATL.CStringA { text = NativeHeap.PinText(Z("<doc/>")) };
        Assert.Equal(1, Module1.ailp(&key, &xml));
        Assert.Equal("<doc/>", Module1.DocumentXml["k1"]);
        NativeHeap.UnpinText(key.text);
        NativeHeap.UnpinText(xml.text);
    }

    [Fact]
    public void DocumentsClientDoesNothingUntilInitialisedAndRecordsBadLinks()
    {
        Guid docId = SetUpClient();
        fixed (sbyte* guid = Z(docId.ToString()))
        {
            // While the client is not initialised, every call answers 0 and reports nothing.
            Assert.Equal(0, Module1.aimh(guid));
            Assert.Equal(0, Module1.aijv(guid));
            Assert.Equal((0, 0, 0), (Module1.ailb(), Module1.ailc(), Module1.aild()));
            Assert.Empty(Module1.ReportedResults);
            // With no authorised types, aimh still answers 1, yet no link is shown, as the final
            // check confirms.
            ClientFacade.IsInitialized = true;
            DocumentsSystemManager.AuthorizedTypes.Clear();
            Assert.Equal(1, Module1.aimh(guid));
        }
        fixed (sbyte* missing = Z(Guid.NewGuid().ToString()), bad = Z("not-a-guid"))
        {
            // A well-formed but unknown GUID answers 1, while text that is not a GUID answers 0.
            Assert.Equal(1, Module1.aimh(missing));
            Assert.Equal(0, Module1.aimh(bad));
        }
        Assert.Empty(ClientFacade.ShownLinks);
        Assert.Single(Module1.ReportedResults.Last().Errors);
    }

    [Fact]
    public void AccountingDocumentsWindowForwardsPrintAndExportToTheHost()
    {
        Module1.CurrentUser = 7;
        // The stored parameter 155 for user 7 and PackageX3 are read from here, since the bridge
        // looks them up by the current user.
        Module1.StoredParameters[(7u, 155)] = 3;
        Module1.PackageX3 = true;
        AccountingDocumentsControl ctrl = new AccountingDocumentsControl();
        ctrl.SetCooperationX3(true);
        GCHandle handle = GCHandle.Alloc(ctrl);
        byte* obj = (byte*)NativeHeap.New(200);
        *(int*)(obj + 160) = (int)GCHandle.ToIntPtr(handle);
        Module1.AllocProxyHandle((KsiegowaniaProxyHandle*)(obj + 181));
        CLR_KD.CWinFormsKsiegowaniaObj* win = (CLR_KD.CWinFormsKsiegowaniaObj*)obj;
        // Attaching with 1 gives state 1 and turns the control's X3 cooperation off.
        Module1.OnAttach(win, 1);
        Assert.Equal(1, Module1.GetKsiegowaniaState(win));
        Assert.False(ctrl.CooperationX3);
        ctrl.PressPrint();
        ctrl.PressExport();
        // Print and export reach the host as (window, false) and then (window, true).
        Assert.Equal(new[] { ((IntPtr)obj, false), ((IntPtr)obj, true) }, Module1.KsiegowaniaOutput);
        Module1.OnAttach(win, 0);
        Assert.Equal(0, Module1.GetKsiegowaniaState(win));
        *(int*)(obj + 160) = 0;
        Module1.OnAttach(win, 1);
        Assert.Equal(1, Module1.GetKsiegowaniaState(win));
        // GCHandle.Alloc keeps the control alive until this Free.
        handle.Free();
    }

    [Fact]
    public void ReportContainersKeepStringsAndCurrenciesInHostMemory()
    {
        CStringArray* strings = (CStringArray*)NativeHeap.New(20);
        foreach (string text in new[] { "alfa", "beta" })
        {
            ATL.CStringA element = new ATL.CStringA { text = NativeHeap.PinText(Z(text)) };
            Module1.aiob(strings, &element);
        }
        Assert.Equal("beta", Module1.aioa(strings, 1)->ToString());
        CArchive* archive = (CArchive*)NativeHeap.New(4, new HostArchive { IsStoring = true });
        // The array is written into the storing archive. Then the archive is switched to loading
        // and its stream rewound, so a new array can read the same data back.
        Module1.aiod(strings, archive);
        NativeHeap.State<HostArchive>(archive).IsStoring = false;
        NativeHeap.State<HostArchive>(archive).Data.Position = 0;
        CStringArray* loaded = (CStringArray*)NativeHeap.New(20);
        Module1.aiod(loaded, archive);
        Assert.Equal(2, Module1.ainy(loaded));
        Assert.Equal(new[] { "alfa", "beta" }, new[] { Module1.aioa(loaded, 0)->ToString(), Module1.aioa(loaded, 1)->ToString() });

        std.vector_SWaluta* currencies = (std.vector_SWaluta*)NativeHeap.New(12);
        // One 16-byte value on the stack is overwritten between the two appends. Reading back 1250
        // and 990 shows the vector holds its own element for each append.
        long* value = stackalloc long[2];
        value[0] = 1250;
        Module1.aimn(currencies, (CLR_REPDOK.SWaluta*)value);
        value[0] = 990;
        Module1.aimn(currencies, (CLR_REPDOK.SWaluta*)value);
        Assert.Equal(2u, Module1.aimm(currencies));
        Assert.Equal((1250L, 990L), (*(long*)Module1.aiml(currencies, 0), *(long*)Module1.aiml(currencies, 1)));
    }

    [Fact]
    public void NativeHelpersKeepHostPointersInTheirSlots()
    {
        CIdAndNameArray* array = (CIdAndNameArray*)NativeHeap.New(20);
        // Elements are 8 bytes, an int id and then a CStringA, and the data pointer is the int at
        // +4. So +16 is the third element: index 2 times 8.
        Module1.SetIdAndNameArraySize(array, 3, 2);
        byte* named = (byte*)NativeHeap.New(8);
        *(int*)named = 7;
        ((ATL.CStringA*)(named + 4))->text = NativeHeap.PinText(Z("Kowalski"));
        Module1.AssignIdAndName((CIdAndName*)(*(int*)((byte*)array + 4) + 16), (CIdAndName*)named);
        Module1.SetIdAndNameArraySize(array, 10, -1);
        byte* third = (byte*)(*(int*)((byte*)array + 4) + 16);
        // After growing to 10, the third element still holds 7 and "Kowalski".
        Assert.Equal((7, "Kowalski"), (*(int*)third, ((ATL.CStringA*)(third + 4))->ToString()));
        Module1.SetIdAndNameArraySize(array, 1, -1);
        // After shrinking to 1, the int at +8 reads 1 while the one at +12 stays at the grown 10.
        Assert.Equal((1, 10), (*(int*)((byte*)array + 8), *(int*)((byte*)array + 12)));

        ATL.CComBSTR* bstr = (ATL.CComBSTR*)NativeHeap.New(4);
        // The non-ASCII text checks that the characters round-trip unchanged.
        fixed (char* text = "Zażółć")
        {
            Module1.ConstructComBstr(bstr, text);
        }
        Assert.Equal("Zażółć", new string(Module1.GetBstr(bstr)));

        byte* flags = (byte*)NativeHeap.New(8);
        byte* number = (byte*)NativeHeap.New(6);
        *(uint*)(flags + 4) = 0x10;
        *(ushort*)(number + 4) = 3;
        // The DATA block's state maps key 1 to the number block, with a ushort 3 at +4, and key 2
        // to the flags block, with a uint 0x10 at +4. The step keeps the DATA pointer as an int at
        // +167.
        DATA* data = (DATA*)NativeHeap.New(4, new Dictionary<ushort, IntPtr> { { 1, (IntPtr)number }, { 2, (IntPtr)flags } });
        byte* step = (byte*)NativeHeap.New(171);
        *(int*)(step + 167) = (int)data;
        byte* empFlags = (byte*)NativeHeap.New(10);
        // With 1, the flags go to +4 of empFlags and the number to +8.
        Module1.ExchangeEmpFlags((CEmpFlags*)empFlags, Module1.GetExtStepData((CExtStep*)step), 1);
        Assert.Equal((0x10u, (ushort)3), (*(uint*)(empFlags + 4), *(ushort*)(empFlags + 8)));
        *(uint*)(empFlags + 4) = 0x20;
        // With 0, the direction reverses: empFlags' 0x20 is written back into the flags block.
        Module1.ExchangeEmpFlags((CEmpFlags*)empFlags, Module1.GetExtStepData((CExtStep*)step), 0);
        Assert.Equal(0x20u, *(uint*)(flags + 4));
    }
}
