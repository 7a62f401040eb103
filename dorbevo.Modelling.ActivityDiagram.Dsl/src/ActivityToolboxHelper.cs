namespace dorbevo.Modelling.ActivityDiagram
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Resources;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Provides the activity diagram's toolbox items. The item ids, tab and F1 keywords are the ones the
	/// package's ProvideStaticToolboxItem attributes register.
	/// </summary>
	public abstract class ActivityToolboxHelperBase
	{
		/// <summary>Filter string of the activity diagram (its domain class id).</summary>
		public const string ToolboxFilterString = "46ba291c-c271-4780-a134-a701d8726768";
		/// <summary>Filter string of the Flow connection tool.</summary>
		public const string FlowFilterString = "dorbevo.Modelling.ActivityDiagram.FlowConnector_868efab3-6776-49ab-8769-d0fea117399d";
		/// <summary>Filter string of the comment-subjects connection tool.</summary>
		public const string CommentSubjectsFilterString = "dorbevo.Modelling.ActivityDiagram.CommentConnector_d9dd88bb-20a7-4b83-8eb1-4e64ef3b2ef2";
		/// <summary>
		/// Item ids have the form Prefix + name + "ToolboxItem", for example
		/// dorbevo.Modelling.ActivityDiagram.TaskToolboxItem. They must match the registered ids.
		/// </summary>
		private const string Prefix = "dorbevo.Modelling.ActivityDiagram.";

		private readonly IServiceProvider sp;
		/// <summary>
		/// Keyed by item id. Unknown ids are cached as null too, so each id is looked up only once.
		/// </summary>
		private readonly Dictionary<string, ModelingToolboxItem> toolboxItemCache = new Dictionary<string, ModelingToolboxItem>();
		private Store toolboxStore;

		protected ActivityToolboxHelperBase(IServiceProvider serviceProvider)
		{
			if (serviceProvider == null)
				throw new ArgumentNullException("serviceProvider");
			sp = serviceProvider;
		}

		protected IServiceProvider ServiceProvider
		{
			get { return sp; }
		}

		/// <summary>Name of the toolbox tab, from the domain model's resources.</summary>
		public static string DefaultToolboxTabName
		{
			get { return ActivityDomainModel.SingletonResourceManager.GetString("ActivityToolboxTab", CultureInfo.CurrentUICulture); }
		}

		/// <summary>Number of items on the toolbox tab.</summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			get { return items.Length; }
		}

		// Item name, F1 keyword, created class (Guid.Empty for connection tools) and extra filter, in toolbox order.
		private static readonly object[][] items =
		{
			new object[] { "Task", "CreateTaskF1Keyword", Task.DomainClassId, null },
			new object[] { "Actor", "Actor", Actor.DomainClassId, null },
			new object[] { "StartPoint", "CreateStartStateF1Keyword", StartPoint.DomainClassId, null },
			new object[] { "EndPoint", "CreateFinalStateF1Keyword", EndPoint.DomainClassId, null },
			new object[] { "MergeBranch", "CreateMergeBranchF1Keyword", MergeBranch.DomainClassId, null },
			new object[] { "Synchronization", "Synchronization", Synchronization.DomainClassId, null },
			new object[] { "Flow", "ConnectFlowF1Keyword", Guid.Empty, FlowFilterString },
			new object[] { "ObjectInState", "CreateObjectInStateF1Keyword", ObjectInState.DomainClassId, null },
			new object[] { "Comment", "CreateCommentF1Keyword", Comment.DomainClassId, null },
			new object[] { "CommentSubjects", "ConnectCommentSubjectsF1Keyword", Guid.Empty, CommentSubjectsFilterString },
		};

		/// <summary>
		/// The list follows the order of items, and each item's index plus one is its toolbox
		/// position.
		/// </summary>
		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			List<ModelingToolboxItem> list = new List<ModelingToolboxItem>();
			foreach (object[] item in items)
			{
				list.Add(GetToolboxItem(Prefix + item[0] + "ToolboxItem"));
			}
			return list;
		}

		/// <summary>
		/// Builds the prototype that a toolbox drag copies: one new element of the class, in the
		/// store's default partition.
		/// </summary>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			ModelElement element = store.ElementFactory.CreateElement(domainClassId);
			ElementGroup elementGroup = new ElementGroup(store.DefaultPartition);
			elementGroup.AddGraph(element, true);
			return elementGroup.CreatePrototype();
		}

		public virtual ModelingToolboxItem GetToolboxItem(string itemId, Store store)
		{
			// A null or empty id, or a null store, gives null instead of an exception.
			if (string.IsNullOrEmpty(itemId) || store == null)
				return null;
			ResourceManager resources = ActivityDomainModel.SingletonResourceManager;
			CultureInfo culture = CultureInfo.CurrentUICulture;
			for (int i = 0; i < items.Length; i++)
			{
				string name = (string)items[i][0];
				// Only the exact prefixed form matches. The comparison is ordinal and
				// case-sensitive.
				if (itemId != Prefix + name + "ToolboxItem")
					continue;
				Guid classId = (Guid)items[i][2];
				// Every item requires the diagram's filter, so it appears only for this designer.
				// Connection tools also add their own filter.
				List<ToolboxItemFilterAttribute> filters = new List<ToolboxItemFilterAttribute> { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require) };
				if (items[i][3] != null)
					filters.Add(new ToolboxItemFilterAttribute((string)items[i][3]));
				// Resource keys are built from the item name, and a missing key gives null text or
				// image. Connection tools get no prototype because they create links, not
				// elements.
				return new ModelingToolboxItem(
					itemId,
					i + 1,
					resources.GetString(name + "ToolboxItem", culture),
					ImageHelper.GetImage(resources.GetObject(name + "ToolboxBitmap", culture)) as Bitmap,
					Prefix + "ActivityToolboxTab",
					resources.GetString("ActivityToolboxTab", culture),
					(string)items[i][1],
					resources.GetString(name + "ToolboxTooltip", culture),
					classId == Guid.Empty ? null : CreateElementToolPrototype(store, classId),
					filters.ToArray());
			}
			return null;
		}

		private Store ToolboxStore
		{
			get
			{
				// Created on first use and kept for the helper's lifetime. It holds only toolbox
				// prototypes and is separate from any open model.
				if (toolboxStore == null)
				{
					toolboxStore = new Store(this.ServiceProvider, new Type[] { typeof(CoreDesignSurfaceDomainModel), typeof(ActivityDomainModel) });
				}
				return toolboxStore;
			}
		}

		private ModelingToolboxItem GetToolboxItem(string itemId)
		{
			ModelingToolboxItem toolboxItem;
			if (!toolboxItemCache.TryGetValue(itemId, out toolboxItem))
			{
				// Creating the prototype elements needs a transaction. It is never committed, so
				// those elements do not stay in the toolbox store.
				using (this.ToolboxStore.TransactionManager.BeginTransaction("CreateToolboxItem"))
				{
					toolboxItemCache[itemId] = toolboxItem = this.GetToolboxItem(itemId, this.ToolboxStore);
				}
			}
			return toolboxItem;
		}

		public virtual object GetToolboxItemData(string itemId, DataFormats.Format format)
		{
			// Throws for an unknown id, and for a format the item's data does not carry.
			ModelingToolboxItem toolboxItem = this.GetToolboxItem(itemId);
			if (toolboxItem == null)
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ActivityDomainModel.SingletonResourceManager.GetString("UnsupportedToolboxId"), itemId));
			IDataObject data = new ToolboxItemContainer(toolboxItem).ToolboxData;
			if (!data.GetDataPresent(format.Name))
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ActivityDomainModel.SingletonResourceManager.GetString("UnsupportedToolboxFormat"), format.Name));
			return data.GetData(format.Name);
		}
	}

	/// <summary>
	/// Provides the toolbox items of the activity designer.
	/// </summary>
	public class ActivityToolboxHelper : ActivityToolboxHelperBase
	{
		public ActivityToolboxHelper(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
