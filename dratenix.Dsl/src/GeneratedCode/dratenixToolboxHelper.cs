using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Resources;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using WinForms = System.Windows.Forms;

namespace dratenix.Dsl
{
	/// <summary>
	/// Toolbox items of the dratenix designer.
	/// </summary>
	public abstract class dratenixToolboxHelperBase
	{
		/// <summary>
		/// Every item carries this filter as Require, so the toolbox offers the items only to
		/// designers that declare the same filter string.
		/// </summary>
		public const string ToolboxFilterString = "Dratenix.Dsl.dratenixModel.CompleteSyntax";
		public const string AssociationFilterString = "Association.1.0";
		public const string ContainmentFilterString = "Containment.1.0";
		public const string GeneralizationFilterString = "Generalization.1.0";
		public const string CommentLinkFilterString = "CommentLink.1.0";

		private const string TabNameResource = "Persistent Object ModelToolboxTab";

		private readonly IServiceProvider sp;
		private Store toolboxStore;
		private readonly Dictionary<string, ModelingToolboxItem> toolboxItemCache = new Dictionary<string, ModelingToolboxItem>();

		protected dratenixToolboxHelperBase(IServiceProvider serviceProvider)
		{
			if (serviceProvider == null) throw new ArgumentNullException("serviceProvider");
			sp = serviceProvider;
		}

		protected IServiceProvider ServiceProvider
		{
			get { return sp; }
		}

		public static string DefaultToolboxTabName
		{
			get { return dratenixDomainModel.SingletonResourceManager.GetString(TabNameResource, CultureInfo.CurrentUICulture); }
		}

		public static int DefaultToolboxTabToolboxItemsCount
		{
			// This must match the number of ids in CreateToolboxItems and the positions 1 to 9 in
			// GetToolboxItem.
			get { return 9; }
		}

		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			List<ModelingToolboxItem> items = new List<ModelingToolboxItem>();
			// Each id here must match a case in GetToolboxItem. An unmatched id yields null, and
			// that null is added to the list.
			foreach (string name in new[] { "PersistentRootObjectTool", "PersistentObjectTool", "Property", "Method", "Association", "Containment", "Generalization", "Comment", "CommentLink" })
				items.Add(GetToolboxItem("dratenix.DslPackage." + name + "ToolboxItem"));
			return items;
		}

		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			// The element is created in the given store, which is the toolbox store when called
			// through the cache. Dropping the tool builds new elements from the prototype.
			ModelElement element = store.ElementFactory.CreateElement(domainClassId);
			return new ElementGroup(store.DefaultPartition).AddGraph(element, true).CreatePrototype();
		}

		private static ModelingToolboxItem Item(string id, int position, string name, ElementGroupPrototype prototype, string connectionFilter)
		{
			ResourceManager resourceManager = dratenixDomainModel.SingletonResourceManager;
			CultureInfo culture = CultureInfo.CurrentUICulture;
			List<ToolboxItemFilterAttribute> filters = new List<ToolboxItemFilterAttribute> { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) };
			// Connection tools pass no prototype. They carry their own filter string in addition
			// to the required one.
			if (connectionFilter != null)
				filters.Add(new ToolboxItemFilterAttribute(connectionFilter));
			// Resource keys are derived from the name. For "Comment" they are
			// "CommentToolboxItem", "CommentToolboxBitmap" and "CommentToolboxTooltip", with the
			// F1 keyword "CommentF1Keyword".
			return new ModelingToolboxItem(id, position, resourceManager.GetString(name + "ToolboxItem", culture),
				ImageHelper.GetImage(resourceManager.GetObject(name + "ToolboxBitmap", culture)) as Bitmap,
				TabNameResource, resourceManager.GetString(TabNameResource, culture), name + "F1Keyword",
				resourceManager.GetString(name + "ToolboxTooltip", culture), prototype, filters.ToArray());
		}

		public virtual ModelingToolboxItem GetToolboxItem(string itemId, Store store)
		{
			// Returns null for an empty id or a null store, and for any id not listed below.
			if (string.IsNullOrEmpty(itemId) || store == null)
				return null;
			switch (itemId)
			{
				case "dratenix.DslPackage.PersistentRootObjectToolToolboxItem":
					return Item(itemId, 1, "PersistentRootObjectTool", CreateElementToolPrototype(store, PersistentRootObject.DomainClassId), null);
				case "dratenix.DslPackage.PersistentObjectToolToolboxItem":
					return Item(itemId, 2, "PersistentObjectTool", CreateElementToolPrototype(store, PersistentObject.DomainClassId), null);
				case "dratenix.DslPackage.PropertyToolboxItem":
					return Item(itemId, 3, "Property", CreateElementToolPrototype(store, Property.DomainClassId), null);
				case "dratenix.DslPackage.MethodToolboxItem":
					return Item(itemId, 4, "Method", CreateElementToolPrototype(store, Method.DomainClassId), null);
				case "dratenix.DslPackage.AssociationToolboxItem":
					return Item(itemId, 5, "Association", null, AssociationFilterString);
				case "dratenix.DslPackage.ContainmentToolboxItem":
					return Item(itemId, 6, "Containment", null, ContainmentFilterString);
				case "dratenix.DslPackage.GeneralizationToolboxItem":
					return Item(itemId, 7, "Generalization", null, GeneralizationFilterString);
				case "dratenix.DslPackage.CommentToolboxItem":
					return Item(itemId, 8, "Comment", CreateElementToolPrototype(store, Comment.DomainClassId), null);
				case "dratenix.DslPackage.CommentLinkToolboxItem":
					return Item(itemId, 9, "CommentLink", null, CommentLinkFilterString);
				default:
					return null;
			}
		}

		protected Store ToolboxStore
		{
			get
			{
				if (toolboxStore == null)
				{
					// The store is built once per helper, kept apart from any document's store,
					// and disposed on process exit or AppDomain unload.
					toolboxStore = new Store(ServiceProvider, new Type[0]);
					EventHandler onExit = OnProcessExitOrDomainUnload;
					AppDomain.CurrentDomain.ProcessExit += onExit;
					AppDomain.CurrentDomain.DomainUnload += onExit;
					toolboxStore.LoadDomainModels(new Type[] { typeof(dratenixDomainModel) });
				}
				return toolboxStore;
			}
		}

		private ModelingToolboxItem GetToolboxItem(string itemId)
		{
			ModelingToolboxItem toolboxItem;
			// Null results are cached as well, so an unknown id is resolved only once per helper.
			if (!toolboxItemCache.TryGetValue(itemId, out toolboxItem))
			{
				Store store = ToolboxStore;
				// Creating the prototype elements needs an open transaction. It is disposed
				// without Commit, so those elements do not stay in the toolbox store.
				using (Transaction txn = store.TransactionManager.BeginTransaction("Populate toolbox item"))
					toolboxItemCache[itemId] = toolboxItem = GetToolboxItem(itemId, store);
			}
			return toolboxItem;
		}

		public virtual object GetToolboxItemData(string itemId, WinForms.DataFormats.Format format)
		{
			ModelingToolboxItem toolboxItem = GetToolboxItem(itemId);
			ResourceManager resourceManager = dratenixDomainModel.SingletonResourceManager;
			CultureInfo culture = CultureInfo.CurrentUICulture;
			// An unknown id throws. The resource format string receives the id as {0}.
			if (toolboxItem == null)
				throw new InvalidOperationException(string.Format(culture, resourceManager.GetString("ExceptionToolboxItemNotSupported", culture), itemId));
			WinForms.IDataObject dataObject = new ToolboxItemContainer(toolboxItem).ToolboxData;
			// Only formats that the item's data object carries are returned; any other format name
			// throws.
			if (dataObject.GetDataPresent(format.Name))
				return dataObject.GetData(format.Name);
			throw new InvalidOperationException(string.Format(culture, resourceManager.GetString("ExceptionInvalidToolboxDataFormat", culture), format.Name));
		}

		private void OnProcessExitOrDomainUnload(object sender, EventArgs e)
		{
			// Both events may fire. The null check keeps the second from disposing again, and a
			// later ToolboxStore access builds a new store.
			if (toolboxStore != null)
			{
				toolboxStore.Dispose();
				toolboxStore = null;
			}
		}
	}

	public class dratenixToolboxHelper : dratenixToolboxHelperBase
	{
		public dratenixToolboxHelper(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
