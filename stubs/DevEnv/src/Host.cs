// Plain stand-in for the Visual Studio IDE (devenv). It does the host's part and no more: it finds the package whose
// ProvideEditorExtension names a file's extension among the package assemblies listed in packages.txt, creates and
// sites the package, creates the editor through the package's editor factory, loads the file through the doc data, and
// runs commands on it. Every command calls the package's and the runtime's own classes. The services it offers are the
// editor registry (SVsRegisterEditors) and the active document/view/selection (IMonitorSelectionService).
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Mono.TextTemplating;
using IOleServiceProvider = Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

namespace DevEnv
{
	public partial class Host : IOleServiceProvider, IServiceProvider, IVsRegisterEditors, IMonitorSelectionService
	{
		// The labels the command table (.vsct, not in the project) gives the menu commands, and the CommandID each names.
		private static readonly Dictionary<string, string> MenuLabels = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Validate", "Validate" }, { "Validate All", "ValidateModel" }, { "Layout", "LayoutDiagramCommandId" }, { "Export Image", "ExportImageCommandId" }
		};

		private readonly Dictionary<Guid, IVsEditorFactory> editorFactories = new Dictionary<Guid, IVsEditorFactory>();
		private readonly List<Assembly> packageAssemblies;
		private readonly Toolbox toolbox = new Toolbox();
		private string dialogAnswer;

		public Host(TextWriter output)
		{
			Out = output;
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			packageAssemblies = File.ReadAllLines(Path.Combine(folder, "packages.txt")).Where(l => l.Trim().Length > 0)
				.Select(l => Assembly.LoadFrom(Path.Combine(folder, l.Trim()))).ToList();
		}

		public TextWriter Out { get; private set; }
		public Package Package { get; private set; }
		public object DocData { get; private set; }
		public object DocView { get; private set; }

		public object CurrentDocument { get { return DocData; } }
		public object CurrentDocumentView { get { return DocView; } }
		public object CurrentSelectionContainer { get { return DocView; } }

		private Diagram Diagram { get { return ((DiagramDocView)DocView).CurrentDiagram; } }

		private IEnumerable<Type> PackageTypes
		{
			get { return packageAssemblies.SelectMany(LoadableTypes).Where(IsPackage); }
		}

		/// <summary>Whether a type is a package; a type whose base class Mono cannot set up (it needs WPF) is none.</summary>
		private static bool IsPackage(Type type)
		{
			try
			{
				return typeof(Package).IsAssignableFrom(type) && !type.IsAbstract;
			}
			catch (TypeLoadException)
			{
				return false;
			}
		}

		private static IEnumerable<CustomAttributeData> Attributes(Type type, string attributeName)
		{
			for (Type t = type; t != null; t = t.BaseType)
				foreach (CustomAttributeData attribute in CustomAttributeData.GetCustomAttributes(t))
					if (attribute.AttributeType.Name == attributeName)
						yield return attribute;
		}

		public void Open(string fileName)
		{
			fileName = Path.GetFullPath(fileName);
			string extension = Path.GetExtension(fileName);
			foreach (Type type in PackageTypes)
				foreach (CustomAttributeData attribute in Attributes(type, "ProvideEditorExtensionAttribute"))
				{
					if (!string.Equals((string)attribute.ConstructorArguments[1].Value, extension, StringComparison.OrdinalIgnoreCase))
						continue;
					Package = (Package)Activator.CreateInstance(type, true);
					ErrorHandler.ThrowOnFailure(((IVsPackage)Package).SetSite(this));
					IVsEditorFactory factory = editorFactories[((Type)attribute.ConstructorArguments[0].Value).GUID];
					factory.SetSite(this);
					if (!File.Exists(fileName))
						File.WriteAllText(fileName, string.Empty);
					IntPtr view, data;
					string caption;
					Guid commandUI;
					int flags;
					ErrorHandler.ThrowOnFailure(factory.CreateEditorInstance((uint)__VSCREATEEDITORFLAGS.CEF_OPENFILE, fileName, null, null,
						VSConstants.VSITEMID_NIL, IntPtr.Zero, out view, out data, out caption, out commandUI, out flags));
					DocView = Marshal.GetObjectForIUnknown(view);
					DocData = Marshal.GetObjectForIUnknown(data);
					ErrorHandler.ThrowOnFailure(((IVsPersistDocData)DocData).LoadDocData(fileName));
					return;
				}
			if (!OpenInTextEditor(fileName))
				throw new InvalidOperationException("No package registers an editor for " + extension);
		}

		public void Execute(string line)
		{
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string rest = line.Substring(words[0].Length).Trim();
			switch (words[0])
			{
				case "list": List(); break;
				case "add": Add(rest); break;
				case "connect": Connect(words[1], words[2], words[3]); break;
				case "select": Select(words.Skip(1)); break;
				case "run": Run(rest); break;
				case "answer": dialogAnswer = Path.GetFullPath(rest); break;
				case "transform": Transform(rest); break;
				case "save": Save(); break;
				default: Out.WriteLine("unknown command: " + words[0]); break;
			}
		}

		private static string Name(ModelElement element)
		{
			DomainPropertyInfo name = element.GetDomainClass().NameDomainProperty;
			return name == null ? element.GetDomainClass().Name : (string)name.GetValue(element);
		}

		private void List()
		{
			foreach (Type type in Attributes(Package.GetType(), "ProvideToolWindowAttribute").Select(a => (Type)a.ConstructorArguments[0].Value)
				.Where(t => typeof(ModelExplorerToolWindow).IsAssignableFrom(t)).Distinct())
			{
				ModelExplorerToolWindow explorer = (ModelExplorerToolWindow)((ModelingPackage)Package).GetToolWindow(type, true);
				explorer.Show();
				foreach (ExplorerTreeNode node in explorer.TreeContainer.RootNodes)
					Print(node, 0);
			}
			foreach (ShapeElement shape in Shapes(Diagram))
			{
				BinaryLinkShape link = shape as BinaryLinkShape;
				Out.WriteLine(link != null
					? string.Format("connector {0} {1} -> {2}", shape.GetDomainClass().Name, Name(link.FromShape.ModelElement), Name(link.ToShape.ModelElement))
					: string.Format("shape {0} {1} at {2:0.###},{3:0.###}", shape.GetDomainClass().Name, Name(shape.ModelElement), shape.AbsoluteBounds.X, shape.AbsoluteBounds.Y));
			}
		}

		private void Print(ExplorerTreeNode node, int depth)
		{
			Out.WriteLine(new string(' ', 2 * depth) + node.Text);
			foreach (ExplorerTreeNode child in node.Nodes)
				Print(child, depth + 1);
		}

		/// <summary>A toolbox item the package registers, by its id or its short name (e.g. "UseCase").</summary>
		private ModelingToolboxItem ToolboxItem(string name)
		{
			string itemId = Attributes(Package.GetType(), "ProvideStaticToolboxItemAttribute").Select(a => (string)a.ConstructorArguments[2].Value)
				.FirstOrDefault(id => id == name || id.EndsWith("." + name + "ToolboxItem")) ?? name;
			var container = (Microsoft.VisualStudio.Modeling.Design.ToolboxItemContainer)((ModelingPackage)Package).GetToolboxItemContent(itemId, "CF_TOOLBOXITEMCONTAINER");
			return (ModelingToolboxItem)container.GetToolboxItem(null);
		}

		/// <summary>The shapes on a shape, and the shapes nested in those (e.g. a component's ports).</summary>
		private static IEnumerable<ShapeElement> Shapes(ShapeElement parent)
		{
			return parent.NestedChildShapes.SelectMany(s => new[] { s }.Concat(Shapes(s)));
		}

		private ShapeElement Shape(string name)
		{
			return Shapes(Diagram).First(s => !(s is BinaryLinkShape) && Name(s.ModelElement) == name);
		}

		/// <summary>Drops a toolbox item on the diagram, or with "on &lt;shape&gt;" on a shape: its prototype is merged into
		/// that element if the element accepts it (the IDE asks first).</summary>
		private void Add(string command)
		{
			string[] words = command.Split(new[] { " on " }, StringSplitOptions.None);
			string itemId = words[0];
			ModelingToolboxItem item = ToolboxItem(itemId);
			if (item.Prototype == null)
			{
				Out.WriteLine(itemId + " is a connection tool");
				return;
			}
			ModelElement target = words.Length > 1 ? Shape(words[1]).ModelElement : Diagram.ModelElement;
			ElementOperations operations = new ElementOperations(this, target.Partition);
			if (!operations.CanMergeElementGroupPrototype(target, item.Prototype))
			{
				Out.WriteLine("cannot add " + command);
				return;
			}
			using (Transaction t = target.Store.TransactionManager.BeginTransaction("Drop " + itemId))
			{
				ElementGroup group = operations.MergeElementGroupPrototype(target, item.Prototype);
				t.Commit();
				Out.WriteLine("added " + string.Join(", ", group.RootElements.Select(Name)));
			}
		}

		/// <summary>Drags a connection tool from one shape to another: the tool is selected in the toolbox, the mouse
		/// enters the diagram (which picks its connect action) and the action connects the two shapes.</summary>
		private void Connect(string itemId, string source, string target)
		{
			toolbox.SetSelectedToolboxItem(ToolboxItem(itemId));
			DiagramView view = ((DiagramDocView)DocView).CurrentDesigner;
			Diagram.OnViewMouseEnter(new DiagramPointEventArgs(view.DiagramClientView, new PointD(0, 0)));
			ConnectAction action = view.DiagramClientView.ActiveMouseAction as ConnectAction;
			Out.WriteLine(action != null && action.Connect(Shape(source), Shape(target)) ? "connected" : "cannot connect " + source + " to " + target);
		}

		private void Select(IEnumerable<string> names)
		{
			((ModelingDocView)DocView).SetSelectedComponents(names.Select(Shape).ToList());
		}

		private void Run(string label)
		{
			string fieldName;
			if (!MenuLabels.TryGetValue(label, out fieldName))
				fieldName = label;
			CommandID id = new[] { typeof(CommonModelingCommands) }.Concat(Package.GetType().Assembly.GetTypes())
				.Select(t => t.GetField(fieldName, BindingFlags.Public | BindingFlags.Static))
				.Where(f => f != null && f.FieldType == typeof(CommandID)).Select(f => (CommandID)f.GetValue(null)).FirstOrDefault();
			IMenuCommandService commands = (IMenuCommandService)((IServiceProvider)Package).GetService(typeof(IMenuCommandService));
			MenuCommand command = id == null ? null : commands.FindCommand(id);
			if (command == null)
			{
				Out.WriteLine("no command " + label);
				return;
			}
			_ = (command as OleMenuCommand)?.OleStatus;
			if (!command.Enabled || !command.Visible)
			{
				Out.WriteLine(label + " is disabled");
				return;
			}
			Timer timer = new Timer { Interval = 200 };
			timer.Tick += (sender, e) => AnswerDialog();
			timer.Start();
			try
			{
				command.Invoke();
			}
			finally
			{
				timer.Dispose();
			}
		}

		/// <summary>Answers an open modal file dialog with the path given by "answer", as a user typing it would; a
		/// message box is closed with its default button, and its caption printed.</summary>
		private void AnswerDialog()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
			{
				Control box = Controls(form).FirstOrDefault(c => c is TextBox || (c as ComboBox)?.DropDownStyle == ComboBoxStyle.DropDown);
				if (box == null && form.GetType().Name == "MessageBoxForm")
				{
					Out.WriteLine("message box: " + form.Text);
					form.BeginInvoke(new Action(form.Close));
					continue;
				}
				if (box == null || form.AcceptButton == null || dialogAnswer == null)
					continue;
				box.Text = dialogAnswer;
				dialogAnswer = null;
				form.BeginInvoke(new Action(form.AcceptButton.PerformClick));
			}
		}

		private static IEnumerable<Control> Controls(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
		}

		/// <summary>Transforms a text template with the directive processors the packages register.</summary>
		private void Transform(string templateFile)
		{
			TemplateGenerator generator = new TemplateGenerator();
			foreach (Type type in PackageTypes)
				foreach (CustomAttributeData attribute in Attributes(type, "ProvideDirectiveProcessorAttribute"))
				{
					Type processor = (Type)attribute.ConstructorArguments[0].Value;
					generator.AddDirectiveProcessor((string)attribute.ConstructorArguments[1].Value, processor.FullName, processor.Assembly.Location);
				}
			templateFile = Path.GetFullPath(templateFile);
			bool done = generator.ProcessTemplate(templateFile, Path.ChangeExtension(templateFile, ".txt"));
			foreach (CompilerError error in generator.Errors)
				Out.WriteLine(error.ToString());
			if (done)
				Out.WriteLine("wrote " + generator.OutputFile);
		}

		private void Save()
		{
			string fileName;
			int canceled;
			ErrorHandler.ThrowOnFailure(((IVsPersistDocData)DocData).SaveDocData(VSSAVEFLAGS.VSSAVE_Save, out fileName, out canceled));
			Out.WriteLine(canceled != 0 ? "save canceled" : "saved " + fileName);
		}

		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(IToolboxService))
				return toolbox;
			return serviceType == typeof(SVsRegisterEditors) || serviceType == typeof(IMonitorSelectionService) ? this : null;
		}

		public int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
		{
			ppvObject = IntPtr.Zero;
			return VSConstants.E_NOINTERFACE;
		}

		public int RegisterEditor(ref Guid rguidEditor, IVsEditorFactory pVsPF, out uint pdwCookie)
		{
			editorFactories[rguidEditor] = pVsPF;
			pdwCookie = (uint)editorFactories.Count;
			return VSConstants.S_OK;
		}

		public int UnregisterEditor(uint dwCookie)
		{
			return VSConstants.S_OK;
		}
	}
}
