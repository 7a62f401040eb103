using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;


namespace dorbevo.Modelling.Components
{
	#region ComponentsDesignerToolboxHelperBase
	/// <devdoc>
	///     Class that provides toolbox items
	/// </devdoc>
	public abstract class ComponentsDesignerToolboxHelperBase
	{
		#region Public constants
		/// <summary>
		/// Filter string every toolbox item requires; the designer accepts only items carrying it,
		/// so renaming it hides every entry.
		/// </summary>
		public const string ToolboxFilterString = "ComponentsDesigner.1.0";
		/// <summary>
		/// Extra filter on the ComponentHasPorts connection item, so a host can tell connection
		/// tools apart from element tools.
		/// </summary>
		public const string ConnectionFilterString = "Connection.1.0";
		public const string GeneralizationFilterString = "Generalization.1.0";
		public const string CommentConnectorFilterString = "CommentConnector.1.0";
		#endregion // Public constants
		private Store toolboxStore;
		private IServiceProvider sp;
		#region ToolboxHelper service caching
		/// <devdoc>
		///     Cache toolbox items to speed up retrieval.  This is useful
		///     when we cannot affect the storage method on domain classes.
		///     Note caching by id may not be valid after toolbox item changes;
		///     we will assume they are static.
		/// </devdoc>
		private Dictionary<string, ModelingToolboxItem> toolboxItemCache = new Dictionary<string, ModelingToolboxItem>();
		#endregion
		#region Constructor
		/// <summary>
		/// Initializes a new instance of  <see cref="ComponentsDesignerToolboxHelperBase" /> class.
		/// </summary>
		/// <param name="serviceProvider"> The <see cref="IServiceProvider" /> implementation of the Visual Studio environment.
		///  This must not be a null reference.</param>
		/// <exception cref="ArgumentNullException"> <paramref name="serviceProvider"/> is null.</exception>
		protected ComponentsDesignerToolboxHelperBase(IServiceProvider serviceProvider)
		{
			if (serviceProvider == null)
			{
				throw new ArgumentNullException("serviceProvider");
			}
			this.sp = serviceProvider;
		}
		#endregion

		/// <summary>
		/// Gets the <see cref="IServiceProvider" /> of the Visual Studio environment.
		/// </summary>
		/// <value>A <see cref="IServiceProvider" /> implementation of the Visual Studio environment.</value>
		protected IServiceProvider ServiceProvider
		{
			get
			{
				return sp;
			}
		}

		#region CreateToolboxItems
		/// <summary>
		/// Retrieves the name for custom tab containing custom element toolbox items related to the ComponentsDesigner. 
		/// </summary>
		public static string DefaultToolboxTabName
		{
			get { return ComponentsDesignerDomainModel.SingletonResourceManager.GetString("ToolboxTab", System.Globalization.CultureInfo.CurrentUICulture); }
		}

		/// <summary>
		/// Show the count of toolbox item on custom tab.
		/// </summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			// Must match the number of cases in GetToolboxItem(string, Store), currently seven
			// with ids 1 to 7.
			get { return 7; }
		}

		/// <exclude/>
		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			List<ModelingToolboxItem> toolboxItems = new List<ModelingToolboxItem>();
			// Returns an empty list here; a derived class overrides this to supply the actual
			// items.
			return (IList<ModelingToolboxItem>)toolboxItems;
		}
		#endregion // CreateToolboxItems
		#region CreateToolPrototype

		/// <summary>
		/// Utility method, called by CreateToolboxItem override methods if
		/// the ToolboxItem represents a domain class that may be created
		/// by double-clicking an option.
		/// </summary>
		/// <param name="store">The Store in which the element will be created.</param>
		/// <param name="domainClassId">The Id of the type of domain class to create.</param>
		/// <returns>The ElementGroupPrototype for the element.</returns>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			// The prototype element is created in the store passed in, which for cached items is
			// the private toolbox store rather than a document store.
			Partition partition = store.DefaultPartition;
			ElementGroup eg = new ElementGroup(partition);
			ModelElement element = store.ElementFactory.CreateElement(domainClassId);
			// Passing true adds the element's embedded children too, so the prototype carries the
			// whole subtree.
			eg.AddGraph(element, true);
			return eg.CreatePrototype();
		}

		#endregion // CreateToolPrototype
		public virtual ModelingToolboxItem GetToolboxItem(string itemId, Store store)
		{
			ModelingToolboxItem result = null;

			// An empty or null id and a null store both yield null, which GetToolboxItemData turns
			// into a "no item" exception.
			if (String.IsNullOrEmpty(itemId)) { return null; }
			if (store == null) { return null; }

			ResourceManager resources = ComponentsDesignerDomainModel.SingletonResourceManager;
			System.Globalization.CultureInfo uiCulture = System.Globalization.CultureInfo.CurrentUICulture;
			// An id matching no case leaves result null; a misspelled id therefore fails quietly
			// here and loudly in GetToolboxItemData.
			switch (itemId)
			{
				case "dorbevo.Modelling.Components.DslPackage.ComponentToolboxItem":
					result = new ModelingToolboxItem("Component", 1, resources.GetString("ToolboxComponent", uiCulture), (System.Drawing.Bitmap)ImageHelper.GetImage(resources.GetObject("Component_bmp", uiCulture)), ToolboxFilterString, resources.GetString("ToolboxTab", uiCulture), "Component", resources.GetString("toolbox_Component_description", uiCulture), CreateElementToolPrototype(store, Component.DomainClassId), new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) });
					break;
				case "dorbevo.Modelling.Components.DslPackage.InPortToolboxItem":
					result = new ModelingToolboxItem("InPort", 2, resources.GetString("ToolboxInPort", uiCulture), (System.Drawing.Bitmap)ImageHelper.GetImage(resources.GetObject("InPort_bmp", uiCulture)), ToolboxFilterString, resources.GetString("ToolboxTab", uiCulture), "InPort", resources.GetString("toolbox_InPort_description", uiCulture), CreateElementToolPrototype(store, InPort.DomainClassId), new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) });
					break;
				case "dorbevo.Modelling.Components.DslPackage.OutPortToolboxItem":
					result = new ModelingToolboxItem("OutPort", 3, resources.GetString("ToolboxOutPort", uiCulture), (System.Drawing.Bitmap)ImageHelper.GetImage(resources.GetObject("OutPort_bmp", uiCulture)), ToolboxFilterString, resources.GetString("ToolboxTab", uiCulture), "OutPort", resources.GetString("toolbox_OutPort_description", uiCulture), CreateElementToolPrototype(store, OutPort.DomainClassId), new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) });
					break;
				case "dorbevo.Modelling.Components.DslPackage.ConnectionToolboxItem":
					// Relationship items get a null prototype because they are drawn as
					// connections, not dropped as elements.
					result = new ModelingToolboxItem("ComponentHasPorts", 4, resources.GetString("ToolboxComponentHasPorts", uiCulture), (System.Drawing.Bitmap)ImageHelper.GetImage(resources.GetObject("ComponentHasPorts_bmp", uiCulture)), ToolboxFilterString, resources.GetString("ToolboxTab", uiCulture), "ComponentHasPorts", resources.GetString("toolbox_ComponentHasPorts_description", uiCulture), (ElementGroupPrototype)null, new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(ConnectionFilterString) });
					break;
				case "dorbevo.Modelling.Components.DslPackage.GeneralizationToolboxItem":
					result = new ModelingToolboxItem("ComponentModelHasComponents", 5, resources.GetString("ToolboxComponentModelHasComponents", uiCulture), (System.Drawing.Bitmap)ImageHelper.GetImage(resources.GetObject("ComponentModelHasComponents_bmp", uiCulture)), ToolboxFilterString, resources.GetString("ToolboxTab", uiCulture), "ComponentModelHasComponents", resources.GetString("toolbox_ComponentModelHasComponents_description", uiCulture), (ElementGroupPrototype)null, new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(GeneralizationFilterString) });
					break;
				case "dorbevo.Modelling.Components.DslPackage.CommentToolboxItem":
					result = new ModelingToolboxItem("Comment", 6, resources.GetString("ToolboxComment", uiCulture), (System.Drawing.Bitmap)ImageHelper.GetImage(resources.GetObject("Comment_bmp", uiCulture)), ToolboxFilterString, resources.GetString("ToolboxTab", uiCulture), "Comment", resources.GetString("toolbox_Comment_description", uiCulture), CreateElementToolPrototype(store, Comment.DomainClassId), new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) });
					break;
				case "dorbevo.Modelling.Components.DslPackage.CommentConnectorToolboxItem":
					result = new ModelingToolboxItem("ComponentModelHasComments", 7, resources.GetString("ToolboxComponentModelHasComments", uiCulture), (System.Drawing.Bitmap)ImageHelper.GetImage(resources.GetObject("ComponentModelHasComments_bmp", uiCulture)), ToolboxFilterString, resources.GetString("ToolboxTab", uiCulture), "ComponentModelHasComments", resources.GetString("toolbox_ComponentModelHasComments_description", uiCulture), (ElementGroupPrototype)null, new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(CommentConnectorFilterString) });
					break;
			}
			return result;
		}
		protected Store ToolboxStore
		{
			get
			{
				if (toolboxStore == null)
				{
					IServiceProvider provider = ServiceProvider;
					// An empty type list creates a bare store; the domain model is loaded
					// separately below, after the dispose hooks are registered.
					toolboxStore = new Store(provider,new Type[] { });

					// When Visual Studio is closed or when the appdomain gets unloaded we dispose of the toolbox store because we created it ourselves.
					EventHandler disposeStore = new EventHandler(DisposeStore);
					AppDomain currentAppDomain = AppDomain.CurrentDomain;
					// This store belongs to the helper alone, so it is disposed on process exit or
					// unload; otherwise it stays alive for the lifetime of the AppDomain.
					currentAppDomain.ProcessExit += disposeStore;
					currentAppDomain.DomainUnload += disposeStore;
					// Must run before any prototype is built, since CreateElement needs the domain
					// classes registered in this store.
					toolboxStore.LoadDomainModels(typeof(ComponentsDesignerDomainModel));
				}
				return toolboxStore;
			}
		}

		private ModelingToolboxItem GetToolboxItem(string itemId)
		{
			ModelingToolboxItem result;

			// Lookup item in a simple cache.
			if (!toolboxItemCache.TryGetValue(itemId, out result))
			{
				// We need to instantiate a Store to host the prototype; we use
				// the toolbox store itself since it is readily available.
				using (ToolboxStore.TransactionManager.BeginTransaction("")) // DO NOT LOCALIZE
				{
					Store store = ToolboxStore;
					toolboxItemCache[itemId] = result = GetToolboxItem(itemId, store);
				}
			}

			return result;
		}
		#region GetItemData

		/// <summary>
		/// Retrieves DataObject for this toolbox item
		/// Note that this only enables ADO.Net 1 style data transfer
		/// and non-Modeling style data adapters.  For complete support
		/// use BaseModelingToolboxHelperBase&lt;&gt;.
		/// </summary>
		/// <param name="itemId">The unique id of the item.</param>
		/// <returns>A System.Windows.Forms.DataObject.  This DataObject
		/// should contain data within the following formats:
		///  DataFormats.Text
		///  DataFormats.SerializedOjbect 
		/// Note the DataObject is created at this point.</returns>
		/// <exception cref="InvalidOperationException">If clipboard data cannot be
		/// constructed for the itemId.</exception>
		public virtual object GetToolboxItemData(string itemId, DataFormats.Format format)
		{
			ModelingToolboxItem toolboxItem = null;
			ResourceManager resources = ComponentsDesignerDomainModel.SingletonResourceManager;
			System.Globalization.CultureInfo uiCulture = System.Globalization.CultureInfo.CurrentUICulture;
			toolboxItem = GetToolboxItem(itemId);
			if (toolboxItem != null)
			{
				// The container serializes the item into an IDataObject; only formats that
				// container produces can be returned.
				IDataObject data = new Microsoft.VisualStudio.Modeling.Design.ToolboxItemContainer(toolboxItem).ToolboxData;
				if (data.GetDataPresent(format.Name)) { return data.GetData(format.Name); }

				string exceptionString = resources.GetString("OnlyCertainDataFormats", uiCulture);
				// The requested format is absent from the item's data, so the call throws instead
				// of returning null.
				throw new InvalidOperationException(string.Format(uiCulture, exceptionString, format.Name));
			}

			string noItemExceptionString = resources.GetString("NoItemMatchingId", uiCulture);
			// Reached only when the id matched no toolbox item.
			throw new InvalidOperationException(string.Format(uiCulture, noItemExceptionString, itemId));
		}

		#endregion // GetItemData
		#region Toolbox service provider caching
		private void DisposeStore(object o, EventArgs e)
		{
			if (toolboxStore != null)
			{
				toolboxStore.Dispose();
				// Clearing the field lets ToolboxStore build a fresh store if it is read after
				// disposal; it also keeps a second event from disposing the store twice.
				toolboxStore = null;
			}
		}
		#endregion // Toolbox service provider caching
	}
	#endregion // ComponentsDesignerToolboxHelperBase
	#region ComponentsDesignerToolboxHelper
	/// <summary>
	/// Toolbox helper class that natively handles ADO.Net 1 style
	/// data transfer.
	/// </summary>
	public class ComponentsDesignerToolboxHelper : ComponentsDesignerToolboxHelperBase
	{
		public ComponentsDesignerToolboxHelper(IServiceProvider serviceProvider) : base(serviceProvider) { }
	}
	#endregion // ComponentsDesignerToolboxHelper
}
