using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using WinForms = System.Windows.Forms;

namespace dorbevo.Modelling.ClassDiagrams
{
	/// <summary>
	/// Creates the toolbox items of the class diagram designer: element tools carry a prototype of a new element,
	/// connection tools a filter string the diagram picks its connect action by.
	/// </summary>
	public abstract class ClassDiagramsToolboxHelperBase
	{
		/// <summary>
		/// Every item requires this filter, so the tools appear only in a designer that declares
		/// the same filter string.
		/// </summary>
		public const string ToolboxFilterString = "ClassDiagrams.1.0";
		public const string AssociationFilterString = "Association.1.0";
		public const string GeneralizationFilterString = "Generalization.1.0";
		public const string AssociationClassRelationshipFilterString = "AssociationClassRelationship.1.0";
		public const string CommentsReferenceTypesFilterString = "CommentsReferenceTypes.1.0";
		/// <summary>
		/// An item id is this prefix, the item name and "ToolboxItem", for example
		/// "dorbevo.Modelling.ClassDiagrams.DslPackage.ModelClassToolboxItem". CreateToolboxItems
		/// and GetToolboxItem must build it the same way.
		/// </summary>
		private const string ItemIdPrefix = "dorbevo.Modelling.ClassDiagrams.DslPackage.";

		// Item name, the domain class of an element tool (empty for a connection tool), the filter of a connection tool.
		private static readonly Tuple<string, Guid, string>[] Items =
		{
			Tuple.Create("ModelClass", ModelClass.DomainClassId, (string)null),
			Tuple.Create("Attribute", ModelAttribute.DomainClassId, (string)null),
			Tuple.Create("ClassOperation", ClassOperation.DomainClassId, (string)null),
			Tuple.Create("ModelInterface", ModelInterface.DomainClassId, (string)null),
			Tuple.Create("InterfaceOperation", InterfaceOperation.DomainClassId, (string)null),
			Tuple.Create("Association", Guid.Empty, AssociationFilterString),
			Tuple.Create("Generalization", Guid.Empty, GeneralizationFilterString),
			Tuple.Create("MultipleAssociation", MultipleAssociation.DomainClassId, (string)null),
			Tuple.Create("AssociationClassRelationship", Guid.Empty, AssociationClassRelationshipFilterString),
			Tuple.Create("Comment", Comment.DomainClassId, (string)null),
			Tuple.Create("CommentsReferenceTypes", Guid.Empty, CommentsReferenceTypesFilterString),
		};

		private readonly IServiceProvider serviceProvider;
		/// <summary>
		/// Keyed by item id. An unknown id caches its null result, so it is looked up only once.
		/// </summary>
		private readonly Dictionary<string, ModelingToolboxItem> toolboxItemCache = new Dictionary<string, ModelingToolboxItem>();
		/// <summary>
		/// Created on first use by ToolboxStore and then kept for all prototypes.
		/// </summary>
		private Store toolboxStore;

		protected ClassDiagramsToolboxHelperBase(IServiceProvider serviceProvider)
		{
			if (serviceProvider == null)
				throw new ArgumentNullException("serviceProvider");
			this.serviceProvider = serviceProvider;
		}

		public static string DefaultToolboxTabName
		{
			get { return ClassDiagramsDomainModel.SingletonResourceManager.GetString("ClassDiagramsToolboxTab", CultureInfo.CurrentUICulture); }
		}

		/// <summary>
		/// Equals the number of items CreateToolboxItems returns, one per entry of Items.
		/// </summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			get { return Items.Length; }
		}

		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			List<ModelingToolboxItem> items = new List<ModelingToolboxItem>();
			foreach (Tuple<string, Guid, string> item in Items)
				items.Add(GetToolboxItem(ItemIdPrefix + item.Item1 + "ToolboxItem"));
			return items;
		}

		/// <summary>
		/// Needs an open transaction on the store, because it creates an element there. AddGraph
		/// with true also takes in what the element embeds.
		/// </summary>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			ModelElement element = store.ElementFactory.CreateElement(domainClassId);
			return new ElementGroup(store.DefaultPartition).AddGraph(element, true).CreatePrototype();
		}

		/// <summary>
		/// Creates the toolbox item of the given id, its prototype in the given store; null for an unknown id.
		/// </summary>
		public virtual ModelingToolboxItem GetToolboxItem(string itemId, Store store)
		{
			if (string.IsNullOrEmpty(itemId) || store == null)
				return null;
			ResourceManager resourceManager = ClassDiagramsDomainModel.SingletonResourceManager;
			CultureInfo culture = CultureInfo.CurrentUICulture;
			for (int i = 0; i < Items.Length; i++)
			{
				Tuple<string, Guid, string> item = Items[i];
				if (itemId != ItemIdPrefix + item.Item1 + "ToolboxItem")
					continue;
				// A connection tool adds its own filter after the Require filter. An element tool
				// carries no second filter.
				List<ToolboxItemFilterAttribute> filters = new List<ToolboxItemFilterAttribute> { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) };
				if (item.Item3 != null)
					filters.Add(new ToolboxItemFilterAttribute(item.Item3));
				// The position is 1-based in the order of Items. The display name and tooltip come
				// from the same resource key.
				return new ModelingToolboxItem(
					itemId,
					i + 1,
					resourceManager.GetString(item.Item1 + "ToolboxItem", culture),
					null,
					ItemIdPrefix + "Class DiagramsToolboxTab",
					DefaultToolboxTabName,
					item.Item1 + "F1Keyword",
					resourceManager.GetString(item.Item1 + "ToolboxItem", culture),
					item.Item2 == Guid.Empty ? null : CreateElementToolPrototype(store, item.Item2),
					filters.ToArray());
			}
			return null;
		}

		protected Store ToolboxStore
		{
			get
			{
				// The domain model is loaded after construction, before any element is created.
				if (toolboxStore == null)
				{
					toolboxStore = new Store(serviceProvider, new Type[0]);
					toolboxStore.LoadDomainModels(new Type[] { typeof(ClassDiagramsDomainModel) });
				}
				return toolboxStore;
			}
		}

		private ModelingToolboxItem GetToolboxItem(string itemId)
		{
			ModelingToolboxItem toolboxItem;
			if (!toolboxItemCache.TryGetValue(itemId, out toolboxItem))
			{
				// The transaction is disposed without Commit, so the elements made for prototypes
				// are rolled back out of the toolbox store.
				using (Transaction t = ToolboxStore.TransactionManager.BeginTransaction("Populate toolbox item"))
					toolboxItemCache[itemId] = toolboxItem = GetToolboxItem(itemId, ToolboxStore);
			}
			return toolboxItem;
		}

		/// <summary>
		/// Returns the toolbox data of the item in the given format.
		/// </summary>
		public virtual object GetToolboxItemData(string itemId, WinForms.DataFormats.Format format)
		{
			ModelingToolboxItem toolboxItem = GetToolboxItem(itemId);
			// An id that is not in Items throws here rather than returning null.
			if (toolboxItem == null)
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentUICulture, ClassDiagramsDomainModel.SingletonResourceManager.GetString("ExceptionToolboxItemNotSupported"), itemId));
			WinForms.IDataObject dataObject = new ToolboxItemContainer(toolboxItem).ToolboxData;
			// Asking for a format the container does not supply throws.
			if (!dataObject.GetDataPresent(format.Name))
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentUICulture, ClassDiagramsDomainModel.SingletonResourceManager.GetString("ExceptionInvalidToolboxDataFormat"), format.Name));
			return dataObject.GetData(format.Name);
		}
	}

	public class ClassDiagramsToolboxHelper : ClassDiagramsToolboxHelperBase
	{
		public ClassDiagramsToolboxHelper(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
