// Stand-in for the host's common framework assemblies: results, identifiers, dictionaries, subjects, modules and menus.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Symfonia.Common.Defs
{
    public interface IResult
    {
        bool Success { get; }
        bool Error { get; }
        IList<Exception> Errors { get; }
    }

    /// <summary>
    /// Collects the errors of one operation, with the objects they concern.
    /// </summary>
    public class CResult : IResult
    {
        private readonly List<Exception> errors = new List<Exception>();

        public CResult(string operation)
        {
            Operation = operation;
        }

        public static CResult New(string operation, params object[] args)
        {
            CResult result = new CResult(operation);
            result.Context.AddRange(args);
            return result;
        }

        public static CResult Failed(string operation, string message)
        {
            CResult result = new CResult(operation);
            result.Add(new Exception(message));
            return result;
        }

        public string Operation { get; }
        public List<object> Context { get; } = new List<object>();
        public IList<Exception> Errors { get { return errors; } }
        public bool Success { get { return errors.Count == 0; } }
        public bool Error { get { return !Success; } }

        public void Add(Exception exception)
        {
            errors.Add(exception);
        }

        public void Add(object context)
        {
            Context.Add(context);
        }

        public void Add(IResult result)
        {
            errors.AddRange(result.Errors);
        }

        /// <summary>
        /// Takes over the errors of result and tells whether it succeeded.
        /// </summary>
        public bool Check(IResult result)
        {
            Add(result);
            return result.Success;
        }
    }

    public interface IIdentifier
    {
        int IntId { get; }
        Guid GuidId { get; }
    }

    public class CIdentifier : IIdentifier
    {
        public CIdentifier(int intId, Guid guidId)
        {
            IntId = intId;
            GuidId = guidId;
        }

        public CIdentifier(string guid) : this(0, new Guid(guid))
        {
        }

        public int IntId { get; }
        public Guid GuidId { get; }
    }

    public interface IIdentifiable
    {
        IIdentifier Id { get; }
    }

    public enum DataChangeType { None, Insert, Update, Delete }
}

namespace Symfonia.Common.StructTree.Struct
{
    using Symfonia.Common.Defs;

    public static class FDicts
    {
        public static class OperationsGuids
        {
            public static readonly Guid EditAttributes = new Guid("{5C1A3F0E-2B7D-4E61-9A38-0D4F2C6B7E11}");
            public static readonly Guid EditDict = new Guid("{8E2B4D71-6C0A-4F93-B5D2-71A9E3C04F22}");
        }
    }

    public interface IDictElement
    {
        IIdentifier ElementKind { get; }
    }

    /// <summary>
    /// A change that a handler may cancel, giving the reason shown to the user.
    /// </summary>
    public class CancelChangingEventArgs : EventArgs
    {
        public bool Cancel { get; private set; }
        public string CancelMessage { get; private set; }

        public void CancelEvent(string message)
        {
            Cancel = true;
            CancelMessage = message;
        }
    }

    public class CancelDictionaryChangingEventArgs : CancelChangingEventArgs
    {
        public IIdentifiable OldDict { get; set; }
        public DataChangeType ChangeType { get; set; }
    }

    public class CancelElementChangingEventArgs : CancelChangingEventArgs
    {
        public IDictElement Element { get; set; }
    }
}

namespace Symfonia.Common.Subjects.Employees
{
    using Symfonia.Common.Defs;

    public interface IEmployee
    {
    }

    public static class FEmployees
    {
        public static readonly Dictionary<int, IEmployee> Registry = new Dictionary<int, IEmployee>();

        public static IResult GetEmployee(IIdentifier id, out IEmployee employee)
        {
            if (Registry.TryGetValue(id.IntId, out employee))
            {
                return new CResult("GetEmployee");
            }
            return CResult.Failed("GetEmployee", "No employee " + id.IntId);
        }
    }
}

namespace Symfonia.Common.Subjects.Persons
{
    using Symfonia.Common.Defs;

    public interface IPerson
    {
    }

    public static class FPersons
    {
        public static readonly Dictionary<int, IPerson> Registry = new Dictionary<int, IPerson>();

        public static IResult GetPerson(IIdentifier id, out IPerson person)
        {
            if (Registry.TryGetValue(id.IntId, out person))
            {
                return new CResult("GetPerson");
            }
            return CResult.Failed("GetPerson", "No person " + id.IntId);
        }
    }
}

namespace Symfonia.Common.UI.Controls.Interfaces
{
    public interface IModule
    {
        string Name { get; }
    }

    public interface IOptionsItem
    {
    }

    public interface IWinFormsConfigurableModule : IModule
    {
        List<IOptionsItem> Options { get; }
    }

    public interface IModuleMenu
    {
        string Text { get; }
        IList<IModuleMenu> Items { get; }
    }

    public interface IModuleMenuProvider
    {
        IModuleMenu Menu { get; }
    }
}

namespace Symfonia.Common.Application
{
    using Symfonia.Common.Defs;
    using Symfonia.Common.UI.Controls.Interfaces;

    /// <summary>
    /// The host's module registry, in load order.
    /// </summary>
    public static class FModules
    {
        private static readonly List<IModule> modules = new List<IModule>();
        private static readonly HashSet<IModule> builtIn = new HashSet<IModule>();

        public static void Register(IModule module, bool isBuiltIn)
        {
            modules.Add(module);
            if (isBuiltIn)
            {
                builtIn.Add(module);
            }
        }

        public static void Clear()
        {
            modules.Clear();
            builtIn.Clear();
        }

        public static IResult GetModules(out IModule[] allModules)
        {
            allModules = modules.ToArray();
            return new CResult("GetModules");
        }

        public static IResult IsBuiltInModule(IModule module, out bool isBuiltIn)
        {
            isBuiltIn = builtIn.Contains(module);
            if (!modules.Contains(module))
            {
                return CResult.Failed("IsBuiltInModule", "Unknown module " + module.Name);
            }
            return new CResult("IsBuiltInModule");
        }
    }
}

namespace Symfonia.Common.UI.OGS
{
    using Symfonia.Common.Defs;
    using Symfonia.Common.UI.Controls.Interfaces;

    public static class FOGS
    {
        public static readonly MenuBuilder Menu = new MenuBuilder();
    }

    /// <summary>
    /// Builds the main menu from the modules' menus: top-level entries with the same text are
    /// merged into one item, whose sub-items come from every module in order.
    /// </summary>
    public class MenuBuilder
    {
        public IResult BuildMenuTreeAccordingToMap(List<IModuleMenu> menus, out List<ToolStripItem> menutree)
        {
            CResult result = new CResult("BuildMenuTreeAccordingToMap");
            menutree = new List<ToolStripItem>();
            foreach (IModuleMenu menu in menus)
            {
                ToolStripMenuItem top = menutree.OfType<ToolStripMenuItem>().FirstOrDefault(i => i.Text == menu.Text);
                if (top == null)
                {
                    top = new ToolStripMenuItem(menu.Text);
                    menutree.Add(top);
                }
                AddItems(top, menu.Items);
            }
            return result;
        }

        private static void AddItems(ToolStripMenuItem parent, IList<IModuleMenu> items)
        {
            foreach (IModuleMenu item in items)
            {
                ToolStripMenuItem child = new ToolStripMenuItem(item.Text);
                parent.DropDownItems.Add(child);
                AddItems(child, item.Items);
            }
        }
    }
}
