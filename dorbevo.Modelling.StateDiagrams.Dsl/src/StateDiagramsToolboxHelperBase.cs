using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.StateDiagrams
{
    #region StateDiagramsToolboxHelperBase
    /// <summary>
    /// Represents an implementation of a helper class for providing a default
    /// Toolbox tab and toolbox support.
    /// </summary>
    /// <remarks>The class was defined as public abstract to enforce
    /// a clean inheritance story.</remarks>
    public abstract class StateDiagramsToolboxHelperBase
    {
        // Toolbox filters for diagram toolbox items
        /// <summary>Filter string representing items in StateDiagrams Diagram.</summary>
        public const string ToolboxFilterString = "StateDiagrams.1.0";
        /// <summary>Filter string representing items in Flow Diagram.</summary>
        public const string FlowFilterString = "Flow.1.0";
        /// <summary>Filter string representing items in CommentSubjects Diagram.</summary>
        public const string CommentSubjectsFilterString = "CommentSubjects.1.0";

        #region Fields
        /// <summary>A dictionary of a toolbox items per tab.</summary>
        private Dictionary<string, ModelingToolboxItem> toolboxItemCache = new Dictionary<string, ModelingToolboxItem>();

        /// <summary>A store used for creating toolbox items.</summary>
        private Microsoft.VisualStudio.Modeling.Store toolboxStore;

        /// <summary>Provides generic access to DSL service objects.</summary>
        private IServiceProvider sp;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor taking an IServiceProvider.
        /// </summary>
        /// <param name="serviceProvider">The IServiceProvider implementation that provides
        /// access to the store and runtime.</param>
        protected StateDiagramsToolboxHelperBase(IServiceProvider serviceProvider)
        {
            // The provider is required because the lazily built toolbox store is created from it;
            // failing here is clearer than a later null dereference.
            if (serviceProvider == null)
                throw new ArgumentNullException(StringTable.Get(6864));
            sp = serviceProvider;
        }
        #endregion

        #region Properties
        #region ServiceProvider
        /// <summary>
        /// Gets a service provider that provides generic access
        /// to the DSL services.
        /// </summary>
        /// <value>An <see cref="System.IServiceProvider"/>
        /// instance.</value>
        protected System.IServiceProvider ServiceProvider
        { get { return sp; } }
        #endregion  // ServiceProvider

        #region Default Toolbox tab
        /// <summary>
        /// Gets the default name of the toolbox tab.
        /// </summary>
        public static string DefaultToolboxTabName
        { get { return StateDiagramsDomainModel.SingletonResourceManager.GetString(StringTable.Get(6885), CultureInfo.CurrentUICulture); } }

        /// <summary>
        /// Gets the default number of toolbox items on the toolbox tab.
        /// </summary>
        public static int DefaultToolboxTabToolboxItemsCount
        {
            //IMPORTANT: increment this value if you add a new toolbox item to the domain-specific toolbox tab
            get { return 8; }
        }
        #endregion //Default Toolbox tab
        #endregion //Properties

        #region Methods
        #region CreateToolboxItems
        /// <summary>
        /// Creates default toolbox items.
        /// </summary>
        /// <returns>A list of <see cref="ModelingToolboxItem"/> objects.</returns>
        public virtual IList<ModelingToolboxItem> CreateToolboxItems()
        {
            // The list is always empty, so items reach the toolbox only through GetToolboxItem and
            // GetToolboxItemData by id.
            List<ModelingToolboxItem> tabList = new List<ModelingToolboxItem>();

            return tabList;
        }
        #endregion //CreateToolboxItems
        #region CreateElementToolPrototype
        /// <summary>
        /// Creates and initializes an ElementGroupPrototype instance
        /// for a given element type.
        /// </summary>
        /// <param name="store">A store.</param>
        /// <param name="domainClassId">A uniquefier GUID for the domain class.</param>
        /// <returns>An <see cref="ElementGroupPrototype"/> instance.</returns>
        protected virtual ElementGroupPrototype CreateElementToolPrototype(Microsoft.VisualStudio.Modeling.Store store, System.Guid domainClassId)
        {
            // The element is created in the given store, which must be inside a transaction; the
            // private GetToolboxItem opens one around this call.
            ModelElement element = store.ElementFactory.CreateElement(domainClassId);
            ElementGroup elementGroup = new Microsoft.VisualStudio.Modeling.ElementGroup(store.DefaultPartition);
            // Passing true adds the element's embedded children too, so the prototype carries the
            // whole graph that a drop should recreate.
            elementGroup.AddGraph(element, true);
            return elementGroup.CreatePrototype();
        }
        #endregion  // CreateElementToolPrototype

        #region GetToolboxItem
        /// <summary>
        /// Gets a model-specific toolbox item.
        /// </summary>
        /// <param name="itemId">Id of/name of the toolbox item.</param>
        /// <param name="store">The store instance.</param>
        /// <returns>A <see cref="ModelingToolboxItem"/>.</returns>
        public virtual ModelingToolboxItem GetToolboxItem(string itemId, Microsoft.VisualStudio.Modeling.Store store)
        {
            // A null or empty id, or no store, yields null rather than an exception; callers treat
            // null as an unknown item.
            if (string.IsNullOrEmpty(itemId) || store == null)
                return null;

            CultureInfo culture = CultureInfo.CurrentUICulture;
            ResourceManager manager = StateDiagramsDomainModel.SingletonResourceManager;

            // Each branch builds one item with a fixed position from 1 to 8; this count must match
            // DefaultToolboxTabToolboxItemsCount.
            if (itemId == StringTable.Get(6914))
            {
                    // Every item is placed on the tab named by resource 6885, the same name
                    // DefaultToolboxTabName returns.
                    return  new ModelingToolboxItem(
                        StringTable.Get(6914),
                        1,
                        manager.GetString(StringTable.Get(7622), culture),
                        (Bitmap)ImageHelper.GetImage(manager.GetObject(StringTable.Get(7643), culture)),
                        StringTable.Get(7668),
                        manager.GetString(StringTable.Get(6885), culture),// TabName.DefaultToolboxTabName,
                        StringTable.Get(7757),
                        manager.GetString(StringTable.Get(7786), culture),
                        CreateElementToolPrototype(store, State.DomainClassId),
                        new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) });
            }
            else if (itemId == StringTable.Get(6995))
            {
                    return new ModelingToolboxItem(
                        StringTable.Get(6995),
                        2,
                        manager.GetString(StringTable.Get(7811), culture),
                        (Bitmap)ImageHelper.GetImage(manager.GetObject(StringTable.Get(7840), culture)),
                        StringTable.Get(7668),
                        manager.GetString(StringTable.Get(6885), culture),// TabName.DefaultToolboxTabName,
                        StringTable.Get(7873),
                        manager.GetString(StringTable.Get(7910), culture),
                        CreateElementToolPrototype(store, StartPoint.DomainClassId),
                        new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) });
            }
            else if (itemId == StringTable.Get(7084))
            {
                    return new ModelingToolboxItem(
                        StringTable.Get(7084),
                        3,
                        manager.GetString(StringTable.Get(7943), culture),
                        (Bitmap)ImageHelper.GetImage(manager.GetObject(StringTable.Get(7972), culture)),
                        StringTable.Get(7668),
                        manager.GetString(StringTable.Get(6885), culture),// TabName.DefaultToolboxTabName,
                        StringTable.Get(8001),
                        manager.GetString(StringTable.Get(8038), culture),
                        CreateElementToolPrototype(store, EndPoint.DomainClassId),
                        new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) });
            }
            else if (itemId == StringTable.Get(7169))
            {
                    return new ModelingToolboxItem(
                        StringTable.Get(7169),
                        4,
                        manager.GetString(StringTable.Get(8071), culture),
                        (Bitmap)ImageHelper.GetImage(manager.GetObject(StringTable.Get(8108), culture)),
                        StringTable.Get(7668),
                        manager.GetString(StringTable.Get(6885), culture),// TabName.DefaultToolboxTabName,
                        StringTable.Get(1564),
                        manager.GetString(StringTable.Get(8149), culture),
                        CreateElementToolPrototype(store, Synchronization.DomainClassId),
                        new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) });
            }
            else if (itemId == StringTable.Get(7266))
            {
                    // This item has no prototype, so dropping it creates no element; it also
                    // carries the Flow filter besides the diagram's required filter.
                    return new ModelingToolboxItem(
                        StringTable.Get(7266),
                        5,
                        manager.GetString(StringTable.Get(8190), culture),
                        (Bitmap)ImageHelper.GetImage(manager.GetObject(StringTable.Get(8211), culture)),
                        StringTable.Get(7668),
                        manager.GetString(StringTable.Get(6885), culture),// TabName.DefaultToolboxTabName,
                        StringTable.Get(8236),
                        manager.GetString(StringTable.Get(8265), culture),
                        null,
                        new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(FlowFilterString) });
            }
            else if (itemId == StringTable.Get(7347))
            {
                    return new ModelingToolboxItem(
                        StringTable.Get(7347),
                        6,
                        manager.GetString(StringTable.Get(8290), culture),
                        (Bitmap)ImageHelper.GetImage(manager.GetObject(StringTable.Get(8315), culture)),
                        StringTable.Get(7668),
                        manager.GetString(StringTable.Get(6885), culture),// TabName.DefaultToolboxTabName,
                        StringTable.Get(8344),
                        manager.GetString(StringTable.Get(8377), culture),
                        CreateElementToolPrototype(store, Comment.DomainClassId),
                        new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) });
            }
            else if (itemId == StringTable.Get(7432))
            {
                    // Like the item at position 5, this one has no prototype and carries an extra
                    // filter, here the CommentSubjects one.
                    return new ModelingToolboxItem(
                        StringTable.Get(7432),
                        7,
                        manager.GetString(StringTable.Get(8406), culture),
                        (Bitmap)ImageHelper.GetImage(manager.GetObject(StringTable.Get(8443), culture)),
                        StringTable.Get(7668),
                        manager.GetString(StringTable.Get(6885), culture),// TabName.DefaultToolboxTabName,
                        StringTable.Get(8484),
                        manager.GetString(StringTable.Get(8529), culture),
                        null,
                        new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(CommentSubjectsFilterString) });
            }
            else if (itemId == StringTable.Get(7529))
            {
                    return new ModelingToolboxItem(
                        StringTable.Get(7529),
                        8,
                        manager.GetString(StringTable.Get(8570), culture),
                        (Bitmap)ImageHelper.GetImage(manager.GetObject(StringTable.Get(8607), culture)),
                        StringTable.Get(7668),
                        manager.GetString(StringTable.Get(6885), culture),// TabName.DefaultToolboxTabName,
                        StringTable.Get(1633),
                        manager.GetString(StringTable.Get(8644), culture),
                        CreateElementToolPrototype(store, ConditionState.DomainClassId),
                        new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) });
            }
            else
            {
                    // Unknown ids return null, which GetToolboxItemData turns into an
                    // InvalidOperationException naming the id.
                    return null;
            }
        }
        #endregion //GetToolboxItem
        #region Private helpers
        /// <summary>
        /// Gets the store used during Toolbox pickup (to grab ElementGroupPrototypes).
        /// </summary>
        /// <value>The store used during Toolbox pickup.</value>
        protected Microsoft.VisualStudio.Modeling.Store ToolboxStore
        {
            get
            {
                // The store is built once on first use and kept for later pickups;
                // AppDomainCleanup resets it to null so a later call builds a fresh one.
                if (toolboxStore == null)
                {
                    toolboxStore = new Microsoft.VisualStudio.Modeling.Store(this.ServiceProvider, new Type[0]);
                    // Make sure we clean up this ToolboxStore if the app domain disappears without
                    // us seeing an Unload event.
                    EventHandler appDomainCleanupDelegate = new EventHandler(AppDomainCleanup);
                    // Both exit and unload are hooked because either may end the domain without
                    // the package's own unload running.
                    AppDomain.CurrentDomain.ProcessExit += appDomainCleanupDelegate;
                    AppDomain.CurrentDomain.DomainUnload += appDomainCleanupDelegate;
                    // Domain models are loaded after the store exists, and before any prototype is
                    // created from this store.
                    toolboxStore.LoadDomainModels(new Type[] { typeof(StateDiagramsDomainModel) });
                }
                return toolboxStore;
            }
        }
        /// <summary>
        /// Gets a model-specific toolbox item.
        /// </summary>
        /// <param name="itemId">Id of/name of the toolbox item.</param>
        /// <returns>A <see cref="ModelingToolboxItem"/>.</returns>
        private ModelingToolboxItem GetToolboxItem(string itemId)
        {
            ModelingToolboxItem toolboxItem;
            // Items are cached per id, including null results, so an unknown id is looked up only
            // once and later calls reuse that entry.
            if (!toolboxItemCache.TryGetValue(itemId, out toolboxItem))
            {
                // Creating prototype elements changes the store, so it must happen inside a
                // transaction; the transaction is never committed, and the items keep only their
                // prototypes.
                using (this.ToolboxStore.TransactionManager.BeginTransaction(StringTable.Get(8685)))
                {
                    toolboxItemCache[itemId] = toolboxItem = this.GetToolboxItem(itemId, this.ToolboxStore);
                }
            }
            return toolboxItem;
        }
        /// <summary>
        /// Finds the data format and returns the data requested.
        /// </summary>
        /// <param name="itemId">The toolbox item identifer string.</param>
        /// <param name="format">The data format string that was passed in.</param>
        /// <returns>The data object for the requested data format.</returns>
        public virtual object GetToolboxItemData(string itemId, System.Windows.Forms.DataFormats.Format format)
        {
            ModelingToolboxItem toolboxItem = null;

            CultureInfo culture = CultureInfo.CurrentUICulture;

            ResourceManager manager = StateDiagramsDomainModel.SingletonResourceManager;
            toolboxItem = this.GetToolboxItem(itemId);

            if (toolboxItem != null)
            {
                ToolboxItemContainer container = new ToolboxItemContainer(toolboxItem);
                IDataObject data = container.ToolboxData;
                // Asking for a format the item does not provide is an error, not a null result, so
                // callers find out about unsupported formats.
                if (data.GetDataPresent(format.Name))
                {
                    return data.GetData(format.Name);
                }
                else
                {
                    string format2 = manager.GetString(StringTable.Get(8710), culture);
                    throw new System.InvalidOperationException(string.Format(culture, format2, format.Name));
                }
            }
            else
            {
                string format3 = manager.GetString(StringTable.Get(8743), culture);
                throw new System.InvalidOperationException(string.Format(culture, format3, itemId));
            }
        }

        private void AppDomainCleanup(object o, EventArgs e)
        {
            // The field is cleared before Dispose so that if both events fire, the second call
            // finds null and does not dispose twice.
            if (this.toolboxStore != null)
            {
                Microsoft.VisualStudio.Modeling.Store store = this.toolboxStore;
                this.toolboxStore = null;
                store.Dispose();
            }
        }
        #endregion //Private helpers
        #endregion //Methods
    }
    #endregion // StateDiagramsToolboxHelperBase
}
