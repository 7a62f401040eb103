// Stands in for the DSL Tools runtime's shell (Microsoft.VisualStudio.Modeling.Sdk.Shell): doc views and the model
// explorer. Done here instead of by the real Shell assembly: its WindowPane/ToolWindowPane and the explorer's tree
// control need WPF or a window, so a pane is a plain object holding its selection, and the explorer's tree is a list
// of nodes built by the designer's element visitor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	public abstract class ModelingWindowPane : IServiceProvider, ISelectionService
	{
		private readonly IServiceProvider serviceProvider;
		private List<object> selection = new List<object>();

		protected ModelingWindowPane(IServiceProvider serviceProvider)
		{
			this.serviceProvider = serviceProvider;
		}

		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(EnvDTE.DTE)) return serviceProvider?.GetService(serviceType) ?? DteStandIn.Instance;
			return serviceType == typeof(ISelectionService) ? this : serviceProvider?.GetService(serviceType);
		}

		public event EventHandler SelectionChanging;
		public event EventHandler SelectionChanged;

		public object PrimarySelection { get { return selection.FirstOrDefault(); } }
		public int SelectionCount { get { return selection.Count; } }
		public bool GetComponentSelected(object component) { return selection.Contains(component); }
		public ICollection GetSelectedComponents() { return selection.ToArray(); }
		public void SetSelectedComponents(ICollection components) { SetSelectedComponents(components, SelectionTypes.Replace); }

		/// <summary>
		/// selectionType is ignored, so every call replaces the selection, though the
		/// ISelectionService contract lets Add, Remove and Toggle change the current one instead.
		/// </summary>
		public void SetSelectedComponents(ICollection components, SelectionTypes selectionType)
		{
			SelectionChanging?.Invoke(this, EventArgs.Empty);
			selection = components == null ? new List<object>() : components.Cast<object>().ToList();
			OnSelectionChanged(EventArgs.Empty);
		}

		protected virtual void OnSelectionChanged(EventArgs e)
		{
			SelectionChanged?.Invoke(this, e);
		}

		protected IHelpService SelectionHelpService { get { return GetService(typeof(IHelpService)) as IHelpService; } }
	}

	public abstract class ModelingDocView : ModelingWindowPane
	{
		protected ModelingDocView(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
			DocData = docData;
			docData.DocumentLoaded += (sender, e) => LoadView();
		}

		public ModelingDocData DocData { get; private set; }

		protected virtual bool LoadView()
		{
			return true;
		}
	}

	public abstract class DiagramDocView : ModelingDocView
	{
		protected DiagramDocView(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}

		public virtual Diagram CurrentDiagram { get { return null; } }
		public DiagramView CurrentDesigner { get; protected set; }
		protected virtual CommandID ContextMenuId { get { return null; } }
		protected virtual string DefaultToolboxTabName { get { return null; } }
		protected virtual int DefaultToolboxTabToolboxItemsCount { get { return 0; } }
	}

	public abstract class SingleDiagramDocView : DiagramDocView
	{
		protected SingleDiagramDocView(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}

		public Diagram Diagram
		{
			get { return CurrentDesigner?.Diagram; }
			set { CurrentDesigner = new DiagramView { Diagram = value, Toolbox = GetService(typeof(IToolboxService)) as IToolboxService }; }
		}

		public override Diagram CurrentDiagram { get { return Diagram; } }
	}

	public abstract class ModelExplorerToolWindow : ModelingWindowPane
	{
		private ModelExplorerTreeContainer treeContainer;

		protected ModelExplorerToolWindow(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		public abstract string WindowTitle { get; }
		protected abstract int BitmapResource { get; }
		protected abstract int BitmapIndex { get; }
		protected abstract ModelExplorerTreeContainer CreateTreeContainer();

		public ModelExplorerTreeContainer TreeContainer
		{
			get { return treeContainer ?? (treeContainer = CreateTreeContainer()); }
		}

		/// <summary>Shows the tree of the active document.</summary>
		public void Show()
		{
			IMonitorSelectionService monitor = GetService(typeof(IMonitorSelectionService)) as IMonitorSelectionService;
			TreeContainer.ModelingDocData = monitor?.CurrentDocument as ModelingDocData;
			TreeContainer.RefreshBrowserView();
		}
	}

	public class ExplorerTreeNode
	{
		public ExplorerTreeNode(ModelElement element)
		{
			ModelElement = element;
			Nodes = new List<ExplorerTreeNode>();
		}

		public ModelElement ModelElement { get; private set; }
		public List<ExplorerTreeNode> Nodes { get; private set; }

		public string Text
		{
			get
			{
				DomainClassInfo domainClass = ModelElement.GetDomainClass();
				return domainClass.NameDomainProperty == null ? domainClass.Name : domainClass.Name + " " + domainClass.NameDomainProperty.GetValue(ModelElement);
			}
		}
	}

	public abstract class ModelExplorerTreeContainer
	{
		private readonly Dictionary<ModelElement, ExplorerTreeNode> nodes = new Dictionary<ModelElement, ExplorerTreeNode>();

		protected ModelExplorerTreeContainer(IServiceProvider serviceProvider)
		{
			ServiceProvider = serviceProvider;
			RootNodes = new List<ExplorerTreeNode>();
		}

		protected IServiceProvider ServiceProvider { get; private set; }
		public ModelingDocData ModelingDocData { get; set; }
		public List<ExplorerTreeNode> RootNodes { get; private set; }

		protected abstract IElementVisitor CreateElementVisitor();
		protected abstract CommandID ContextMenuCommandId { get; }
		protected abstract Guid RootElementDomainClassId { get; }
		protected abstract IList FindRootElements(Store store);

		public void RefreshBrowserView()
		{
			RootNodes.Clear();
			nodes.Clear();
			if (ModelingDocData == null || ModelingDocData.Store == null)
				return;
			DepthFirstElementWalker walker = new DepthFirstElementWalker(CreateElementVisitor(), new EmbeddingVisitorFilter(), false);
			foreach (ModelElement root in FindRootElements(ModelingDocData.Store))
				walker.DoTraverse(root);
		}

		internal void AddNode(ModelElement element)
		{
			ExplorerTreeNode node = new ExplorerTreeNode(element);
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(element);
			ExplorerTreeNode parentNode;
			if (parent != null && nodes.TryGetValue(parent, out parentNode))
				parentNode.Nodes.Add(node);
			else
				RootNodes.Add(node);
			nodes[element] = node;
		}
	}

	/// <summary>Adds a node to the explorer tree for each element the walker visits (links are not shown).</summary>
	public class ExplorerElementVisitor : IElementVisitor
	{
		private readonly ModelExplorerTreeContainer container;

		public ExplorerElementVisitor(ModelExplorerTreeContainer container)
		{
			this.container = container;
		}

		public void StartTraverse(ElementWalker walker) { }
		public void EndTraverse(ElementWalker walker) { }

		public bool Visit(ElementWalker walker, ModelElement element)
		{
			if (!(element is ElementLink))
				container.AddNode(element);
			return true;
		}
	}
}
