/*
 * Exercises the glue layer with xUnit facts. Modules registered in FModules feed
 * CModuleHolder.Holder, whose queries report outcomes through result objects with Success, Error
 * and Errors, while the menu tree, the menu id map, the dictionary change guards, the login
 * source, the scope helpers, the window wrappers and the exit handlers are each checked
 * separately. FModules, the holder's id map and several Module1 fields are static and shared
 * between facts, so each fact first clears or resets what it relies on. The private fake types at
 * the end implement only the interfaces the holder and guards inspect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Windows.Forms;
using CLR;
using CLR_KD;
using CrtImplementationDetails;
using Sage.PL;
using Sage.PL.Administration.Interfaces;
using Sage.PL.Tools;
using Symfonia.Common.Application;
using Symfonia.Common.Defs;
using Symfonia.Common.StructTree.Struct;
using Symfonia.Common.UI.Controls.Interfaces;
using Xunit;

public class GlueTests
{
    /// <summary>
    /// The guard facts expect cancellation for identifiers carrying this guid, and none for a
    /// freshly generated one.
    /// </summary>
    private static readonly Guid TemplateDict = new Guid("{763BF060-3937-46fa-BEC2-9AF381A782A8}");

    [Fact]
    public void ModuleHolderListsModulesAndTheirOptions()
    {
        // FModules is shared static state; clearing it first keeps modules registered by other
        // facts out of the holder's answers.
        FModules.Clear();
        Mod core = new Mod("Core");
        IOptionsItem second = new Opt();
        // The bool marks a core module: GetModulesNames with false leaves it out, while
        // GetModulesCount with true counts it, giving 2 here.
        FModules.Register(core, true);
        FModules.Register(new ConfigMod("Kadry", new List<IOptionsItem> { new Opt(), second }), false);
        CModuleHolder holder = CModuleHolder.Holder;

        List<string> names = null;
        Assert.True(holder.GetModulesNames(ref names, false).Success);
        Assert.Equal(new[] { "Kadry" }, names);
        int count = 0;
        Assert.True(holder.GetModulesCount(ref count, true).Success);
        Assert.Equal(2, count);
        IModule module = null;
        // Index 0 is the first registered module, so the same core instance comes back.
        Assert.True(holder.GetModule(0, ref module).Success);
        Assert.Same(core, module);
        IOptionsItem item = null;
        // Module index 1 is the ConfigMod and option index 1 its second option, so the very object
        // passed in is returned.
        Assert.True(holder.GetModuleOptionsItem(1, 1, ref item).Success);
        Assert.Same(second, item);
    }

    [Fact]
    public void ModuleFailuresLandInTheResult()
    {
        FModules.Clear();
        FModules.Register(new Mod("Kadry"), false);
        CModuleHolder holder = CModuleHolder.Holder;

        IModule module = null;
        // With one module, index 1 is out of range; the failure is collected as a single
        // ArgumentOutOfRangeException and module stays null.
        Assert.IsType<ArgumentOutOfRangeException>(Assert.Single(holder.GetModule(1, ref module).Errors));
        Assert.Null(module);
        List<IOptionsItem> options = new List<IOptionsItem>();
        // A plain Mod is not configurable, so the lookup succeeds yet overwrites the list with
        // null.
        Assert.True(holder.GetModuleOptionsList(0, ref options).Success);
        Assert.Null(options);
        options = new List<IOptionsItem>();
        // An out-of-range index reports Error and leaves the caller's list untouched.
        Assert.True(holder.GetModuleOptionsList(1, ref options).Error);
        Assert.NotNull(options);
        IOptionsItem item = null;
        // Module 0 has no options, so the item lookup fails with a NullReferenceException in the
        // result instead of throwing.
        Assert.IsType<NullReferenceException>(Assert.Single(holder.GetModuleOptionsItem(0, 0, ref item).Errors));
    }

    [Fact]
    public void ModulesMenusSkipMissingMenusAndRecordOneThatThrows()
    {
        FModules.Clear();
        Menu menu = new Menu("Plik");
        MenuMod bad = new MenuMod("Bad", () => throw new InvalidOperationException());
        // The registrations cover a module without a menu provider, a provider returning null, one
        // whose Menu getter throws, a working one, and a core one excluded by the false flag.
        FModules.Register(new Mod("Plain"), false);
        FModules.Register(new MenuMod("NoMenu", () => null), false);
        FModules.Register(bad, false);
        FModules.Register(new MenuMod("Good", () => menu), false);
        FModules.Register(new MenuMod("Core", () => new Menu("System")), true);

        List<IModuleMenu> menus = null;
        // Cast to CResult to reach Context, which records the module whose menu failed.
        CResult result = (CResult)CModuleHolder.Holder.GetModulesMenus(ref menus, false);
        // Only the working menu survives; null menus, non-providers, the throwing module and the
        // core module are skipped.
        Assert.Equal(new IModuleMenu[] { menu }, menus);
        Assert.IsType<InvalidOperationException>(Assert.Single(result.Errors));
        Assert.Contains(bad, result.Context);
    }

    [Fact]
    public void MenuTreeHoldsEveryModulesMenu()
    {
        FModules.Clear();
        FModules.Register(new MenuMod("Kadry", () => new Menu("Plik")), false);
        FModules.Register(new MenuMod("Core", () => new Menu("System")), true);
        FModules.Register(new MenuMod("Place", () => new Menu("Edycja")), false);
        CModuleHolder holder = CModuleHolder.Holder;

        List<ToolStripItem> tree = null;
        Assert.True(holder.GetMenuTree(ref tree, false).Success);
        // With the flag false, the core System menu is left out and order follows registration.
        Assert.Equal(new[] { "Plik", "Edycja" }, tree.Select(i => i.Text));
        Assert.True(holder.GetMenuTree(ref tree, true).Success);
        // With true, the core menu is included in registration order, between the other two.
        Assert.Equal(new[] { "Plik", "System", "Edycja" }, tree.Select(i => i.Text));
    }

    [Fact]
    public void MenuTreeMergesModulesMenusAndListsTheirSubItems()
    {
        FModules.Clear();
        // Both modules give a top menu with the same text, which the tree merges into one item.
        FModules.Register(new MenuMod("Kadry", () => new Menu("Plik", new Menu("Pracownicy"))), false);
        FModules.Register(new MenuMod("Place", () => new Menu("Plik", new Menu("Listy płac", new Menu("Nowa")))), false);
        CModuleHolder holder = CModuleHolder.Holder;

        List<ToolStripItem> tree = null;
        Assert.True(holder.GetMenuTree(ref tree, false).Success);
        List<ToolStripMenuItem> subitems = null;
        Assert.True(holder.GetMenuSubItems((ToolStripMenuItem)Assert.Single(tree), ref subitems).Success);
        // Sub-items of the merged item come from both modules in registration order.
        Assert.Equal(new[] { "Pracownicy", "Listy płac" }, subitems.Select(i => i.Text));
        // Passing subitems both as source (via subitems[1]) and as ref output works because the
        // argument is read before the call replaces the list.
        Assert.True(holder.GetMenuSubItems(subitems[1], ref subitems).Success);
        Assert.Equal("Nowa", Assert.Single(subitems).Text);
        // The separator among the children is left out, leaving only the menu items A and B.
        ToolStripMenuItem separated = new ToolStripMenuItem("Plik", null, new ToolStripMenuItem("A"), new ToolStripSeparator(), new ToolStripMenuItem("B"));
        Assert.True(holder.GetMenuSubItems(separated, ref subitems).Success);
        Assert.Equal(new[] { "A", "B" }, subitems.Select(i => i.Text));
    }

    [Fact]
    public void MenuSubItemsFailureLeavesAnEmptyListAndAnError()
    {
        List<ToolStripMenuItem> subitems = null;
        // A null item fails with NullReferenceException, yet subitems is set to an empty list
        // rather than left null.
        IResult result = CModuleHolder.Holder.GetMenuSubItems(null, ref subitems);
        Assert.IsType<NullReferenceException>(Assert.Single(result.Errors));
        Assert.Empty(subitems);
    }

    [Fact]
    public void MenuIdMapFindsItemsAndRejectsDuplicateIds()
    {
        CModuleHolder holder = CModuleHolder.Holder;
        // The id map lives on the shared holder, so it is cleared before use.
        holder.ClearMenuItemIds();
        ToolStripMenuItem item = new ToolStripMenuItem("Plik");

        holder.SetMenuItemId(7, item);
        // Registering an id a second time throws ArgumentException instead of replacing the first
        // item.
        Assert.Throws<ArgumentException>(() => holder.SetMenuItemId(7, new ToolStripMenuItem("Inne")));
        ToolStripMenuItem found = null;
        Assert.True(holder.GetMenuItemById(7, ref found));
        Assert.Same(item, found);
        Assert.True(holder.ContainsMenuItemId(7));
        Assert.False(holder.ContainsMenuItemId(8));
        holder.ClearMenuItemIds();
        // After clearing, the lookup returns false and also resets found to null.
        Assert.False(holder.GetMenuItemById(7, ref found));
        Assert.Null(found);
    }

    [Fact]
    public void TemplateDictionaryGuardCancelsEdits()
    {
        // The guard's outcome depends on Module1.wtq, so it is pinned to 0 first.
        Module1.wtq = 0;
        // An Update of the template dictionary and an element with id 5 of that kind are both
        // cancelled.
        Assert.True(DictCancelled(new Ident(5, TemplateDict), DataChangeType.Update));
        Assert.True(ElemCancelled(new Ident(5, TemplateDict)));
    }

    [Fact]
    public void TemplateDictionaryGuardLetsOtherChangesThrough()
    {
        try
        {
            Module1.wtq = 0;
            // A change of type None passes even for the template dictionary.
            Assert.False(DictCancelled(new Ident(5, TemplateDict), DataChangeType.None));
            Assert.False(DictCancelled(new Ident(5, Guid.NewGuid()), DataChangeType.Delete));
            Assert.False(DictCancelled(new Ident(null), DataChangeType.Delete));
            Assert.False(DictCancelled(null, DataChangeType.Delete));
            // An element with int id 0 passes although its kind is the template dictionary.
            Assert.False(ElemCancelled(new Ident(0, TemplateDict)));
            Assert.False(ElemCancelled(new Ident(5, Guid.NewGuid())));
            Assert.False(ElemCancelled(new Ident(null)));
            Assert.False(ElemCancelled(null));
            // With wtq set to 1 the element guard no longer cancels.
            Module1.wtq = 1;
            Assert.False(ElemCancelled(new Ident(5, TemplateDict)));
        }
        finally
        {
            // Restored in finally so a failed assertion cannot leave wtq at 1 for other facts.
            Module1.wtq = 0;
        }
    }

    [Fact]
    public void DbAdminGivesLoginAndReadOnlyPassword()
    {
        IDBAdmin admin = new DBAdmin();
        SecureString password = admin.GetPassword();

        Assert.Equal("dbuser", admin.GetLogin());
        // The returned SecureString is made read-only.
        Assert.True(password.IsReadOnly());
        // NetworkCredential converts the SecureString back to a plain string so its content can be
        // compared.
        Assert.Equal("<PASSWORD>", new NetworkCredential("", password).Password);
    }

    [Fact]
    public unsafe void PerformanceScopesEndNewestFirstAndEmptyPopDoesNothing()
    {
        int before;
        // Each aimc(null) call that still adds a measurement ends a scope left open by an earlier
        // run, so the loop stops once nothing is left and only this fact's scopes are counted.
        do
        {
            before = PerformanceMeterScope.Measurements.Count;
            Module1.aimc(null);
        }
        while (PerformanceMeterScope.Measurements.Count > before);
        PerformanceMeterScope.Measurements.Clear();
        byte scope = 0;
        // The address of a local byte serves as the meter pointer that aimb is expected to hand
        // back.
        CLR_REPDOK.SagePLPerformanceMeter* meter = (CLR_REPDOK.SagePLPerformanceMeter*)&scope;

        // fixed pins the NUL-terminated ASCII buffers so the sbyte* arguments stay valid during
        // the calls.
        fixed (byte* op1 = Ascii("Naliczanie"), info1 = Ascii("lista 1"), op2 = Ascii("Zapis"), info2 = Ascii("lista 2"))
        {
            Assert.True(meter == Module1.aimb(meter, (sbyte*)op1, (sbyte*)info1));
            Module1.aimb(meter, (sbyte*)op2, (sbyte*)info2);
        }
        // Three pops for two pushes: the third finds no open scope and adds nothing, so exactly
        // two measurements are recorded.
        Module1.aimc(meter);
        Module1.aimc(meter);
        Module1.aimc(meter);
        // The newest scope ends first, so the Zapis measurement precedes Naliczanie.
        Assert.Equal(new[] { "Zapis/lista 2", "Naliczanie/lista 1" }, PerformanceMeterScope.Measurements.Select(m => m.Operation + "/" + m.AdditionalInfo));
    }

    [Fact]
    public unsafe void RepeatAskScopesAreAddedAndAllRemoved()
    {
        // aime(null) removes all active scopes, clearing leftovers before the dictionary itself is
        // cleared.
        Module1.aime(null);
        MessengerRepeatAskScope.Active.Clear();
        Guid first = Guid.NewGuid();
        Guid second = Guid.NewGuid();

        // The ids use two Guid formats, plain and braced, and both parse back to the same Guid
        // keys.
        fixed (byte* id1 = Ascii(first.ToString()), id2 = Ascii(second.ToString("B")), question = Ascii("Czy na pewno?"))
        {
            Module1.aimd(null, (sbyte*)id1);
            // The two-argument overload stores null as the question; the three-argument one stores
            // the given text.
            Module1.aimd(null, (sbyte*)id2, (sbyte*)question);
        }
        Assert.Equal(new Dictionary<Guid, string> { { first, null }, { second, "Czy na pewno?" } }, MessengerRepeatAskScope.Active);
        Module1.aime(null);
        Assert.Empty(MessengerRepeatAskScope.Active);
    }

    [Fact]
    public unsafe void RepeatAskWithBadGuidThrowsAndAddsNothing()
    {
        Module1.aime(null);
        MessengerRepeatAskScope.Active.Clear();

        fixed (byte* id = Ascii("nie-guid"))
        {
            // The fixed pointer is copied to a local because a fixed variable cannot be captured
            // by a lambda.
            byte* p = id;
            // An unparseable id throws FormatException from either overload, and nothing is added.
            Assert.Throws<FormatException>(() => Module1.aimd(null, (sbyte*)p));
            Assert.Throws<FormatException>(() => Module1.aimd(null, (sbyte*)p, (sbyte*)p));
        }
        Assert.Empty(MessengerRepeatAskScope.Active);
    }

    [Fact]
    public void WindowWrappersServeTheirHandleAsOwner()
    {
        // CLR.WindowWrapper takes its handle in the constructor; CLR_REPDOK.WindowWrapper also
        // lets Handle be reassigned, and its IWin32Window view returns the new value.
        IWin32Window owner = new CLR.WindowWrapper((IntPtr)0x1234);
        CLR_REPDOK.WindowWrapper wrapper = new CLR_REPDOK.WindowWrapper((IntPtr)0x10);

        Assert.Equal((IntPtr)0x1234, owner.Handle);
        wrapper.Handle = (IntPtr)0x5678;
        Assert.Equal((IntPtr)0x5678, ((IWin32Window)wrapper).Handle);
    }

    [Fact]
    public void ExitHandlersRunNewestFirstWhenTheDomainUnloads()
    {
        Recorder recorder = new Recorder();
        // A separate AppDomain lets the fact trigger unload-time handlers without ending the test
        // process.
        AppDomain domain = AppDomain.CreateDomain("ExitHandlers", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
        // Recorder derives from MarshalByRefObject, so calls made in the new domain reach this
        // instance across the boundary.
        domain.SetData("recorder", recorder);

        domain.DoCallBack(Recorder.AddHandlers);
        // Handlers run only on unload, so nothing is recorded yet.
        Assert.Empty(recorder.Calls);
        AppDomain.Unload(domain);
        // The handler added last runs first.
        Assert.Equal(new[] { "second", "first" }, recorder.Calls);
    }

    private static byte[] Ascii(string text)
    {
        // Appends a terminating NUL so the bytes can be passed as C strings.
        return Encoding.ASCII.GetBytes(text + "\0");
    }

    private static bool DictCancelled(IIdentifiable dict, DataChangeType type)
    {
        // Runs the dictionary guard on fresh args and reports whether it set Cancel.
        CancelDictionaryChangingEventArgs args = new CancelDictionaryChangingEventArgs { OldDict = dict, ChangeType = type };
        KDDict.DictCanChange(null, args);
        return args.Cancel;
    }

    private static bool ElemCancelled(IDictElement element)
    {
        CancelElementChangingEventArgs args = new CancelElementChangingEventArgs { Element = element };
        KDDict.DictElemCanChange(null, args);
        return args.Cancel;
    }

    public class Recorder : MarshalByRefObject
    {
        public List<string> Calls = new List<string>();

        public void Add(string call)
        {
            Calls.Add(call);
        }

        public static void AddHandlers()
        {
            // Runs inside the child domain, so the recorder is fetched from the domain data the
            // test set.
            Recorder recorder = (Recorder)AppDomain.CurrentDomain.GetData("recorder");
            ModuleUninitializer._ModuleUninitializer.AddHandler((s, e) => recorder.Add("first"));
            ModuleUninitializer._ModuleUninitializer.AddHandler((s, e) => recorder.Add("second"));
        }
    }

    /// <summary>
    /// Serves as both dictionary and element in the guard facts; ElementKind returns the same
    /// identifier as Id, so one Ident carries the guid either way.
    /// </summary>
    private class Ident : IIdentifiable, IDictElement
    {
        public Ident(int intId, Guid guid) : this(new CIdentifier(intId, guid))
        {
        }

        public Ident(IIdentifier id)
        {
            Id = id;
        }

        public IIdentifier Id { get; }
        public IIdentifier ElementKind { get { return Id; } }
    }

    private class Opt : IOptionsItem
    {
    }

    private class Mod : IModule
    {
        public Mod(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    private class ConfigMod : Mod, IWinFormsConfigurableModule
    {
        public ConfigMod(string name, List<IOptionsItem> options) : base(name)
        {
            Options = options;
        }

        public List<IOptionsItem> Options { get; }
    }

    private class MenuMod : Mod, IModuleMenuProvider
    {
        private readonly Func<IModuleMenu> menu;

        public MenuMod(string name, Func<IModuleMenu> menu) : base(name)
        {
            this.menu = menu;
        }

        /// <summary>
        /// The delegate runs on every read, so a throwing delegate makes this getter throw.
        /// </summary>
        public IModuleMenu Menu { get { return menu(); } }
    }

    private class Menu : IModuleMenu
    {
        public Menu(string text, params IModuleMenu[] items)
        {
            Text = text;
            // Children are copied into a list, so a menu built with none has an empty Items.
            Items = items.ToList();
        }

        public string Text { get; }
        public IList<IModuleMenu> Items { get; }
    }
}
