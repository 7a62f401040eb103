namespace dorbevo.Modelling.UseCases
{
	// Microsoft.VisualStudio.Modeling.Diagrams
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling;
	// System
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	// System.ComponentModel
	using System.ComponentModel;
	// System.Drawing
	using System.Drawing;
	// System.Resources
	using System.Resources;
	// System.Windows.Forms
	using WinForms = System.Windows.Forms;
	// Toolbox
	using System.Globalization;
	using System.Drawing.Design;
	using global::dorbevo.Modelling.UseCases;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	///
	/// <summary>
	/// Supports the UseCases.1.0 custom toolbox, items can be disabled dynamically depending on the designer type.
	/// </summary>
	///
	public abstract class UseCasesToolboxHelperBase
	{
		///
		/// <summary>
		/// <see cref='String'/> filter string for the UseCases.1.0 toolbox. The toolbox specific filter must be the first item in the ToolboxItemFilterAttribute collection for each toolbox item.
		/// </summary>
		public const string ToolboxFilterString = "UseCases.1.0";
		
		///
		/// <summary>
		/// <see cref='String'/> filter string for a compatible Association connector. When the filter string "Association.1.0" is the second filter in a toolbox item's ToolboxItemFilterAttribute collection the item will be enabled only for designers having the "Association.1.0" toolbox filter string.
		/// </summary>
		public const string AssociationFilterString = "Association.1.0";
		
		///
		/// <summary>
		/// <see cref='String'/> filter string for a compatible Generalization connector. When the filter string "Generalization.1.0" is the second filter in a toolbox item's ToolboxItemFilterAttribute collection the item will be enabled only for designers having the "Generalization.1.0" toolbox filter string.
		/// </summary>
		public const string GeneralizationFilterString = "Generalization.1.0";
		
		///
		/// <summary>
		/// <see cref='String'/> filter string for a compatible Extend connector. When the filter string "Extend.1.0" is the second filter in a toolbox item's ToolboxItemFilterAttribute collection the item will be enabled only for designers having the "Extend.1.0" toolbox filter string.
		/// </summary>
		public const string ExtendFilterString = "Extend.1.0";
		
		///
		/// <summary>
		/// <see cref='String'/> filter string for a compatible Include connector. When the filter string "Include.1.0" is the second filter in a toolbox item's ToolboxItemFilterAttribute collection the item will be enabled only for designers having the "Include.1.0" toolbox filter string.
		/// </summary>
		public const string IncludeFilterString = "Include.1.0";
		
		///
		/// <summary>
		/// <see cref='String'/> filter string for a compatible CommentSubjects connector. When the filter string "CommentSubjects.1.0" is the second filter in a toolbox item's ToolboxItemFilterAttribute collection the item will be enabled only for designers having the "CommentSubjects.1.0" toolbox filter string.
		/// </summary>
		public const string CommentSubjectsFilterString = "CommentSubjects.1.0";
		
		private IServiceProvider sp;
		
		///
		/// <summary>
		/// Constructor, requires an <see cref='IServiceProvider'/> that will be used to load the domain model.
		/// </summary>
		protected UseCasesToolboxHelperBase(IServiceProvider serviceProvider)
		{
			// Checked here because the store built by ToolboxStore depends on this provider.
			if (serviceProvider == null)
				throw new ArgumentNullException("serviceProvider");
			sp = serviceProvider;
		}
		
		///
		/// <summary>
		/// The <see cref='IServiceProvider'/>
		/// </summary>
		protected IServiceProvider ServiceProvider
		{
			get { return sp;   }
		}
		
		///
		/// <summary>
		/// Default toolbox tab name, from the actual DomainModel
		/// </summary>
		public static string DefaultToolboxTabName
		{
			get { return UseCasesDomainModel.SingletonResourceManager.GetString("UseCasesDefaultTabName", CultureInfo.CurrentUICulture);  }
		}
		
		///
		/// <summary>
		/// Default number of toolbox items in the Toolbox tab
		/// </summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			// Must match the number of cases handled in GetToolboxItem, which is eight: UseCase,
			// Actor, Association, Generalization, Extend, Include, Comment and CommentSubjects.
			get { return 8; }
		}
		
		///
		/// <summary>
		/// This is called when the toolbox items collection should be generated.
		/// </summary>
		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			List<ModelingToolboxItem> items = new List<ModelingToolboxItem>();
			return items;
		}
		
		///
		/// <summary>
		/// Creates an <see cref="ElementGroupPrototype"/> from a domain class id.
		/// The <paramref name="domainClassId"/> must identify a concrete class of type <see cref="ModelElement"/>.
		/// </summary>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			// Throws from the store if the id names an abstract class or no class loaded in this
			// store's domain models.
			ModelElement element = store.ElementFactory.CreateElement(domainClassId);
			// Passing true to AddGraph pulls in the element's embedded children too, so the
			// prototype carries the whole subtree that a drop will recreate.
			ElementGroup elementGroup = new ElementGroup(store.DefaultPartition);
			elementGroup.AddGraph(element, true);
			return elementGroup.CreatePrototype();
		}
		
		///
		/// <summary>
		/// This is called when a single toolbox item needs to be generated.
		/// </summary>
		/// <param name="itemId">The desired item to create</param>
		/// <param name="store">The store in which to create the element prototype. This store is only used during the construction and population of the ElementGroupPrototype</param>
		public virtual ModelingToolboxItem GetToolboxItem(string itemId, Store store)
		{
			ModelingToolboxItem toolboxItem = null;
			// A null or empty id or a null store yields null rather than an exception; so does any
			// id not listed below, through the default branch.
			if (string.IsNullOrEmpty(itemId) || store == null)
				return null;
			ResourceManager resourceManager = UseCasesDomainModel.SingletonResourceManager;
			CultureInfo culture = CultureInfo.CurrentUICulture;
			//Default toolbox items
			switch (itemId)
			{
			case "dorbevo.Modelling.UseCases.UseCaseToolboxItem":
				// Priority follows the order in the toolbox tab, 1 through 8, and the tab name
				// comes from the same resource as DefaultToolboxTabName so all items land on one
				// tab.
				toolboxItem = new ModelingToolboxItem( // 0
					"UseCase", //Id
					1, //Priority
					resourceManager.GetString("UseCaseToolboxItem", culture), // name
					ImageHelper.GetImage(resourceManager.GetObject("UseCaseToolboxItemIcon", culture)) as Bitmap, // Resource bitmap
					"UseCases.1.0", //Category
					resourceManager.GetString("UseCasesDefaultTabName", culture),	// Toolbox tab name
					"UseCases 1.0 Toolbox Item to create a new UseCase",	// description
					resourceManager.GetString("UseCaseToolboxItemTooltip", culture), // toolboxItemTooltip
					CreateElementToolPrototype(store, UseCase.DomainClassId),
					new ToolboxItemFilterAttribute[] {
					new ToolboxItemFilterAttribute("UseCases.1.0", ToolboxItemFilterType.Require) });
				break;
			case "dorbevo.Modelling.UseCases.ActorToolboxItem":
				toolboxItem = new ModelingToolboxItem( //1
					"Actor", //Id
					2, //Priority
					resourceManager.GetString("ActorToolboxItem", culture), // name
					ImageHelper.GetImage(resourceManager.GetObject("ActorToolboxItemIcon", culture)) as Bitmap, // Resource bitmap
					"UseCases.1.0", //Category
					resourceManager.GetString("UseCasesDefaultTabName", culture),	// Toolbox tab name
					"UseCases 1.0 Toolbox Item to create a new Actor",	// description
					resourceManager.GetString("ActorToolboxItemTooltip", culture), // toolboxItemTooltip
					CreateElementToolPrototype(store, Actor.DomainClassId),
					new ToolboxItemFilterAttribute[] {
					new ToolboxItemFilterAttribute("UseCases.1.0", ToolboxItemFilterType.Require) });
				break;
			case "dorbevo.Modelling.UseCases.AssociationToolboxItem":
				toolboxItem = new ModelingToolboxItem( // 2
					"Association", //Id
					3, //Priority
					resourceManager.GetString("AssociationToolboxItem", culture), // name
					ImageHelper.GetImage(resourceManager.GetObject("AssociationToolboxItemIcon", culture)) as Bitmap, // Resource bitmap
					"UseCases.1.0", //Category
					resourceManager.GetString("UseCasesDefaultTabName", culture),	// Toolbox tab name
					"UseCases 1.0 Toolbox Item to create a new Association",	// description
					resourceManager.GetString("AssociationToolboxItemTooltip", culture), // toolboxItemTooltip
					null, // Requires special add logic
					new ToolboxItemFilterAttribute[] {
					new ToolboxItemFilterAttribute("UseCases.1.0", ToolboxItemFilterType.Require),
				new ToolboxItemFilterAttribute("Association.1.0") });
				break;
			case "dorbevo.Modelling.UseCases.GeneralizationToolboxItem":
				toolboxItem = new ModelingToolboxItem( //3
					"Generalization", //Id
					4, //Priority
					resourceManager.GetString("GeneralizationToolboxItem", culture), // name
					ImageHelper.GetImage(resourceManager.GetObject("GeneralizationToolboxItemIcon", culture)) as Bitmap, // Resource bitmap
					"UseCases.1.0", //Category
					resourceManager.GetString("UseCasesDefaultTabName", culture),	// Toolbox tab name
					"UseCases 1.0 Toolbox Item to create a new Generalization",	// description
					resourceManager.GetString("GeneralizationToolboxItemTooltip", culture), // toolboxItemTooltip
					null, // Requires special add logic
					new ToolboxItemFilterAttribute[] {
					new ToolboxItemFilterAttribute("UseCases.1.0", ToolboxItemFilterType.Require),
				new ToolboxItemFilterAttribute("Generalization.1.0") });
				break;
			case "dorbevo.Modelling.UseCases.ExtendToolboxItem":
				toolboxItem = new ModelingToolboxItem( //4
					"Extend", //Id
					5, //Priority
					resourceManager.GetString("ExtendToolboxItem", culture), // name
					ImageHelper.GetImage(resourceManager.GetObject("ExtendToolboxItemIcon", culture)) as Bitmap, // Resource bitmap
					"UseCases.1.0", //Category
					resourceManager.GetString("UseCasesDefaultTabName", culture),	// Toolbox tab name
					"UseCases 1.0 Toolbox Item to create a new Extend",	// description
					resourceManager.GetString("ExtendToolboxItemTooltip", culture), // toolboxItemTooltip
					null, // Requires special add logic
					new ToolboxItemFilterAttribute[] {
					new ToolboxItemFilterAttribute("UseCases.1.0", ToolboxItemFilterType.Require),
				new ToolboxItemFilterAttribute("Extend.1.0") });
				break;
			case "dorbevo.Modelling.UseCases.IncludeToolboxItem":
				toolboxItem = new ModelingToolboxItem( // 5
					"Include", //Id
					6, //Priority
					resourceManager.GetString("IncludeToolboxItem", culture), // name
					ImageHelper.GetImage(resourceManager.GetObject("IncludeToolboxItemIcon", culture)) as Bitmap, // Resource bitmap
					"UseCases.1.0", //Category
					resourceManager.GetString("UseCasesDefaultTabName", culture),	// Toolbox tab name
					"UseCases 1.0 Toolbox Item to create a new Include",	// description
					resourceManager.GetString("IncludeToolboxItemTooltip", culture), // toolboxItemTooltip
					null, // Requires special add logic
					new ToolboxItemFilterAttribute[] {
					new ToolboxItemFilterAttribute("UseCases.1.0", ToolboxItemFilterType.Require),
				new ToolboxItemFilterAttribute("Include.1.0") });
				break;
			case "dorbevo.Modelling.UseCases.CommentToolboxItem":
				toolboxItem = new ModelingToolboxItem( // 6
					"Comment", //Id
					7, //Priority
					resourceManager.GetString("CommentToolboxItem", culture), // name
					ImageHelper.GetImage(resourceManager.GetObject("CommentToolboxItemIcon", culture)) as Bitmap, // Resource bitmap
					"UseCases.1.0", //Category
					resourceManager.GetString("UseCasesDefaultTabName", culture),	// Toolbox tab name
					"UseCases 1.0 Toolbox Item to create a new Comment",	// description
					resourceManager.GetString("CommentToolboxItemTooltip", culture), // toolboxItemTooltip
					CreateElementToolPrototype(store, Comment.DomainClassId),
					new ToolboxItemFilterAttribute[] {
					new ToolboxItemFilterAttribute("UseCases.1.0", ToolboxItemFilterType.Require) });
				break;
			case "dorbevo.Modelling.UseCases.CommentSubjectsToolboxItem":
				toolboxItem = new ModelingToolboxItem( //7
					"CommentSubjects", //Id
					8, //Priority
					resourceManager.GetString("CommentSubjectsToolboxItem", culture), // name
					ImageHelper.GetImage(resourceManager.GetObject("CommentSubjectsToolboxItemIcon", culture)) as Bitmap, // Resource bitmap
					"UseCases.1.0", //Category
					resourceManager.GetString("UseCasesDefaultTabName", culture),	// Toolbox tab name
					"UseCases 1.0 Toolbox Item to create a new CommentSubjects",	// description
					resourceManager.GetString("CommentSubjectsToolboxItemTooltip", culture), // toolboxItemTooltip
					null, // Requires special add logic
					new ToolboxItemFilterAttribute[] {
					new ToolboxItemFilterAttribute("UseCases.1.0", ToolboxItemFilterType.Require),
				new ToolboxItemFilterAttribute("CommentSubjects.1.0") });
				break;
			default:
				break;
			}
			return toolboxItem;
		}
		//Hard reference to the toolbox store so the writeable store is always alive.
		Store toolboxStore;
		///
		/// <summary>
		/// Returns a Store that is safe to use in transactions.
		/// </summary>
		protected Store ToolboxStore
		{
			get
			{
				if (toolboxStore == null)
				{
					// The store is created lazily on first use and loaded with only the UseCases
					// domain model, so it stays separate from any designer's store and its
					// transactions cannot affect open documents.
					toolboxStore = new Store(ServiceProvider, new Type[0]);
					EventHandler onExit = new EventHandler(OnProcessExitOrDomainUnload);
					// Both events are hooked because a host may unload the AppDomain without
					// ending the process, or end the process without unloading the domain; the
					// handler tolerates being called twice because it clears the field after
					// disposing.
					AppDomain.CurrentDomain.ProcessExit += onExit;
					AppDomain.CurrentDomain.DomainUnload += onExit;
					toolboxStore.LoadDomainModels(new Type[] { typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel) });
				}
				return toolboxStore;
			}
		}
		// Cache to store the toolboxItems so the same instances are returned the next time a particular item Id is requested.
		private Dictionary<string, ModelingToolboxItem> toolboxItemCache = new Dictionary<string, ModelingToolboxItem>();
		
		///
		/// <summary>
		/// Private support function for returning toolbox items
		/// </summary>
		private ModelingToolboxItem GetToolboxItem(string itemId)
		{
			ModelingToolboxItem toolboxItem;
			if (!toolboxItemCache.TryGetValue(itemId, out toolboxItem))
			{
				Store twStore = ToolboxStore;
				using (Transaction txn = twStore.TransactionManager.BeginTransaction("Populate toolbox item"))
				{
					// The item is cached even when null, so an unknown id is resolved only once;
					// the transaction is never committed, since the prototype has already captured
					// the element graph by the time the transaction is rolled back on dispose.
					toolboxItemCache[itemId] = toolboxItem = GetToolboxItem(itemId, twStore);
				}
			}
			return toolboxItem;
		}
		
		///
		/// <summary>
		/// This is called when the drag-drop operation is about to start and GetToolboxData should return a suitable data object
		/// </summary>
		/// <param name="itemId">The item id of the toolbox item being dragged</param>
		/// <param name="format">WinForms.DataFormats.Format object to be dropped, the Toolbox Item will return the Name property as the format string to GetData</param>
		public virtual object GetToolboxItemData(string itemId, WinForms.DataFormats.Format format)
		{
			ModelingToolboxItem toolboxItem = GetToolboxItem(itemId);
			ResourceManager resourceManager = UseCasesDomainModel.SingletonResourceManager;
			CultureInfo culture = CultureInfo.CurrentUICulture;
			// A null item means the id is not one handled by GetToolboxItem; the resource message
			// is formatted with the id as its only argument.
			if (toolboxItem == null)
				throw new InvalidOperationException(String.Format(culture, resourceManager.GetString("ExceptionToolboxItemNotSupported", culture), itemId));
			ToolboxItemContainer container = new ToolboxItemContainer(toolboxItem);
			WinForms.IDataObject dataObject = container.ToolboxData;
			// Only formats that the container's data object already holds are returned; any other
			// format name ends in an exception carrying that name.
			if (dataObject.GetDataPresent(format.Name))
			{
				return dataObject.GetData(format.Name);
			}
			else
			{
				string message = resourceManager.GetString("ExceptionInvalidToolboxDataFormat", culture);
				throw new InvalidOperationException(String.Format(culture, message, format.Name));
			}
		}
		
		/// <summary>Private method to dispose an internal store reference on app domain unload</summary>
		private void OnProcessExitOrDomainUnload(object sender, EventArgs e) 
		{
			if (toolboxStore != null)
			{
				// Clearing the field after disposing means a later access through ToolboxStore
				// builds a fresh store instead of returning a disposed one, and a second event
				// finds nothing left to dispose.
				toolboxStore.Dispose();
				toolboxStore = null;
			}
		}
	}
	
}
