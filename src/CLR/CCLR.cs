/*
 * Exposes the FModules module registry to callers that refer to modules by position. It lists
 * modules, optionally without built-in ones, reaches each module's options and menu, and builds a
 * menu tree through FOGS.Menu. Each IResult method creates its own CResult and merges nested
 * results with Check. It returns early when Check is false and records caught exceptions instead
 * of throwing them. The shared instance from Holder also keeps an id-to-menu-item map, filled with
 * SetMenuItemId and read back by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Symfonia.Common.Defs;
using Symfonia.Common.UI.Controls.Interfaces;
using Symfonia.Common.Application;
using Symfonia.Common.UI.OGS;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CLR
{
    class CModuleHolder
    {
        private Type m_ViewType;

        /// <summary>
        /// Backs the lazily created Holder; because it is public, assigning it directly replaces
        /// the instance that Holder returns.
        /// </summary>
        public static CModuleHolder m_Holder;

        public readonly SortedDictionary<UInt32, ToolStripMenuItem> m_MapIdToMenuItem = new SortedDictionary<uint, ToolStripMenuItem>();

        public CModuleHolder()
        {
        }

        /// <summary>
        /// Fetches every module and copies them in order into a new list, calling
        /// FModules.IsBuiltInModule only when built-in modules are to be excluded. modules is
        /// replaced only after the fetch succeeds; if a built-in check fails part way, the caller
        /// keeps the modules collected so far.
        /// </summary>
        public IResult GetModules(ref List<IModule> modules, [MarshalAs(UnmanagedType.U1)] bool withBuilInModules)
        {
            CResult result = new CResult("Pobranie modułów");

            try
            {
                IModule[] allModules = null;
                if (!result.Check(FModules.GetModules(out allModules)))
                {
                    return result;
                }

                modules = new List<IModule>();
                foreach (IModule module in allModules)
                {
                    if (!withBuilInModules)
                    {
                        bool isBuiltIn;
                        if (!result.Check(FModules.IsBuiltInModule(module, out isBuiltIn)))
                        {
                            return result;
                        }

                        if (isBuiltIn)
                        {
                            continue;
                        }
                    }

                    modules.Add(module);
                }
            }
            catch (Exception ex)
            {
                // Exceptions become entries of the result, so callers see a failure only through
                // the returned IResult.
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Indexes the full list with built-in modules included, so nModule counts them too. With
        /// modules A, B and C, nModule 2 gives C, while 3 throws; the exception is recorded and
        /// module keeps its previous value.
        /// </summary>
        public IResult GetModule(UInt32 nModule, ref IModule module)
        {
            CResult result = new CResult("Pobranie modułu");
            try
            {
                List<IModule> modules = null;
                if (!result.Check(GetModules(ref modules, true)))
                {
                    return result;
                }

                module = modules[(int)nModule];
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        public IResult GetModulesNames(ref List<string> moduleNames, [MarshalAs(UnmanagedType.U1)] bool withBuilInModules)
        {
            CResult result = new CResult("Pobranie nazw modułów");

            try
            {
                List<IModule> modules = null;
                if (!result.Check(GetModules(ref modules, withBuilInModules)))
                {
                    return result;
                }

                moduleNames = new List<string>();
                foreach (IModule module in modules)
                {
                    moduleNames.Add(module.Name);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// With built-in modules excluded, this count does not match the index range GetModule
        /// uses, because GetModule always includes them. modulesCount is unchanged if the fetch
        /// fails.
        /// </summary>
        public IResult GetModulesCount(ref Int32 modulesCount, [MarshalAs(UnmanagedType.U1)] bool withBuilInModules)
        {
            CResult result = new CResult("Pobranie liczby modułów");

            try
            {
                List<IModule> modules = null;
                if (!result.Check(GetModules(ref modules, withBuilInModules)))
                {
                    return result;
                }

                modulesCount = modules.Count;
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Returns the module's own Options list, and null for a module that is not an
        /// IWinFormsConfigurableModule.
        /// </summary>
        public IResult GetModuleOptionsList(UInt32 nModule, ref List<IOptionsItem> options)
        {
            CResult result = new CResult("GetModuleOptionsList");
            IModule module = null;
            IWinFormsConfigurableModule cconfig = null;

            try
            {
                if (!result.Check(GetModule(nModule, ref module)))
                {
                    return result;
                }

                cconfig = module as IWinFormsConfigurableModule;
                if (null != cconfig)
                {
                    options = cconfig.Options;
                }
                else
                {
                    options = null;
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
                // Adds a second entry naming the module that failed; the name is empty if
                // GetModule supplied no module.
                string moduleName = (module == null) ? "" : module.Name;

                result.Add(new Exception("Moduł: '" + moduleName + "'"));
            }

            return result;
        }

        /// <summary>
        /// nOption counts from 0 within that module's Options list; an index past its end is
        /// recorded in the result and optitem stays as it was.
        /// </summary>
        public IResult GetModuleOptionsItem(UInt32 nModule, UInt32 nOption, ref IOptionsItem optitem)
        {
            CResult result = new CResult("GetModuleOptionsItem");

            try
            {
                List<IOptionsItem> options = null;
                GetModuleOptionsList(nModule, ref options);

                optitem = options[(int)nOption];
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Keeps, in module order, the Menu of each module that implements IModuleMenuProvider and
        /// has a non-null Menu; other modules are skipped without adding anything to the result.
        /// </summary>
        public IResult GetModulesMenus(ref List<IModuleMenu> moduleMenus, [MarshalAs(UnmanagedType.U1)] bool withBuilInModules)
        {
            CResult result = new CResult("Pobranie menu modułów");

            try
            {
                List<IModule> modules = null;
                if (!result.Check(GetModules(ref modules, withBuilInModules)))
                {
                    return result;
                }

                moduleMenus = new List<IModuleMenu>();
                foreach (IModule module in modules)
                {
                    // A failure here records both the exception and the module object, and the
                    // loop continues with the next module.
                    try
                    {
                        IModuleMenuProvider mprov = module as IModuleMenuProvider;

                        if (null == mprov)
                        {
                            continue;
                        }

                        if (null == mprov.Menu)
                        {
                            continue;
                        }

                        moduleMenus.Add(mprov.Menu);
                    }
                    catch (Exception ex)
                    {
                        result.Add(ex);
                        result.Add((object)module);
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        public IResult GetMenuTree(ref List<ToolStripItem> menutree, [MarshalAs(UnmanagedType.U1)] bool withBuilInModules)
        {
            CResult result = CResult.New("GetMenuTree", new object[0]);

            try
            {
                List<IModuleMenu> menus = null;
                if (!result.Check(GetModulesMenus(ref menus, withBuilInModules)))
                {
                    return result;
                }

                // menutree receives whatever BuildMenuTreeAccordingToMap returns, and that call's
                // result is merged in.
                result.Check(FOGS.Menu.BuildMenuTreeAccordingToMap(menus, out menutree));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// subitems starts empty, so a failure leaves a partial list and no null. Drop-down entries
        /// that are not a ToolStripMenuItem, such as separators, are skipped.
        /// </summary>
        public IResult GetMenuSubItems(ToolStripMenuItem menuitem, ref List<ToolStripMenuItem> subitems)
        {
            CResult result = CResult.New("GetMenuSubItems", new object[0]);
            subitems = new List<ToolStripMenuItem>();

            try
            {
                // A null menuitem throws here; the exception is recorded and the empty list is
                // returned.
                foreach (ToolStripMenuItem citem in menuitem.DropDown.Items.OfType<ToolStripMenuItem>())
                {
                    subitems.Add(citem);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        public void SetMenuItemId(UInt32 nID, ToolStripMenuItem item)
        {   
            // Add throws ArgumentException for an id that is already present, and nothing here
            // catches it, so check ContainsMenuItemId or call ClearMenuItemIds before reusing ids.
            m_MapIdToMenuItem.Add(nID, item);
        }

        /// <summary>
        /// Marshals the bool return as a single byte for unmanaged callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetMenuItemById(UInt32 nID, ref ToolStripMenuItem item)
        {
            return m_MapIdToMenuItem.TryGetValue(nID, out item);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ContainsMenuItemId(UInt32 nID)
        {
            return m_MapIdToMenuItem.ContainsKey(nID);
        }

        public void ClearMenuItemIds()
        {
            m_MapIdToMenuItem.Clear();
        }

        /// <summary>
        /// Creates the instance on first access and returns that same instance afterwards, so every
        /// caller shares one menu map and one ViewType.
        /// </summary>
        public static CModuleHolder Holder
        {
            get
            {
                if (m_Holder == null)
                {
                    m_Holder = new CModuleHolder();
                }

                return m_Holder;
            }
        }

        public Type ViewType
        {
            get
            {
                return m_ViewType;
            }
            set
            {
                m_ViewType = value;
            }
        }
    }

    /// <summary>
    /// Presents a raw window handle as the IWin32Window that WinForms methods such as ShowDialog
    /// take for an owner; the handle is fixed at construction.
    /// </summary>
    class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        private IntPtr _hwnd;

        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public virtual IntPtr Handle
        {
            get
            {
                return _hwnd;
            }
        }
    }
}
