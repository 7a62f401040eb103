/*
 * Tests the dratenix designer mostly without a Host. Models are loaded into a Store built from the
 * core design surface and dratenix domain models with diagram rules enabled, and the diagram is
 * found in that store. Toolbox items come from dratenixToolboxHelper and are dropped by merging
 * their prototypes. Connections are made by selecting a tool in a host's IToolboxService and
 * calling the diagram view's ConnectAction between two shapes found by name. The tests show which
 * jobs complete: loading, dropping, connecting, extensible property values, templates and some
 * validation. Others throw "The string table is not part of the project.": opening in the IDE,
 * saving the model with its diagram, making a stereotype and the later validation.
 */
using System;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevEnv;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using dratenix.Dsl;
using Xunit;

namespace dorbevo.Tests.Dratenix
{
	/// <summary>The dratenix designer's jobs, through its classes as its package joins them.</summary>
	public class DratenixTests
	{
		/// <summary>
		/// Test data folder beside the test binaries, holding Shop.dratenix.
		/// </summary>
		private static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Dratenix");

		private static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "dx-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>A new model and its diagram, as the doc data makes them for an empty file.</summary>
		private static dratenixDiagram NewDiagram(string folder)
		{
			string file = Path.Combine(folder, "new.dratenix");
			// An empty file is written first, so loading yields a new model and diagram; the
			// store's single dratenixDiagram is returned.
			File.WriteAllText(file, string.Empty);
			return Load(file, new SerializationResult()).Store.ElementDirectory.FindElements<dratenixDiagram>().Single();
		}

		private static PersistentObjectModel Load(string file, SerializationResult result)
		{
			// The store needs both domain models. Diagram rules are enabled before the load, which
			// runs in a transaction begun with true as its second argument and is committed before
			// returning.
			Store store = new Store(typeof(CoreDesignSurfaceDomainModel), typeof(dratenixDomainModel));
			dratenixDomainModel.EnableDiagramRules(store);
			using (Transaction t = store.TransactionManager.BeginTransaction("Load", true))
			{
				// The model goes to the default partition and the diagram to a new partition of
				// the same store, read from file + ".diagram".
				PersistentObjectModel model = dratenixSerializationHelper.Instance.LoadModelAndDiagram(result, store.DefaultPartition, file, new Partition(store), file + ".diagram", null, null, null);
				t.Commit();
				return model;
			}
		}

		/// <summary>Drops a toolbox item of the package on the diagram, as the IDE does with the item's data.</summary>
		private static void Add(dratenixDiagram diagram, dratenixToolboxHelper toolbox, string tool)
		{
			ModelingToolboxItem item = Item(toolbox, tool);
			using (Transaction t = diagram.Store.TransactionManager.BeginTransaction("Drop"))
			{
				// The prototype merges into the diagram's model element, so dropped elements
				// become children of the model.
				new ElementOperations(diagram.Store, diagram.Partition).MergeElementGroupPrototype(diagram.ModelElement, item.Prototype);
				t.Commit();
			}
		}

		private static ModelingToolboxItem Item(dratenixToolboxHelper toolbox, string tool)
		{
			// Item ids are "dratenix.DslPackage." + tool + "ToolboxItem", read in the toolbox
			// container format.
			ToolboxItemContainer container = (ToolboxItemContainer)toolbox.GetToolboxItemData("dratenix.DslPackage." + tool + "ToolboxItem", new DataFormats.Format("CF_TOOLBOXITEMCONTAINER", 0));
			return (ModelingToolboxItem)container.GetToolboxItem(null);
		}

		private static void Rename(ModelElement element, string name)
		{
			using (Transaction t = element.Store.TransactionManager.BeginTransaction("Rename"))
			{
				((NamedElement)element).Name = name;
				t.Commit();
			}
		}

		/// <summary>Drags a connection tool from one shape to another.</summary>
		private static bool Connect(dratenixDiagram diagram, dratenixToolboxHelper toolbox, string tool, string source, string target)
		{
			// A throwaway Host only supplies the toolbox service; selecting the item tells the
			// view which connection tool is active.
			System.Drawing.Design.IToolboxService toolboxService = (System.Drawing.Design.IToolboxService)new Host(new StringWriter()).GetService(typeof(System.Drawing.Design.IToolboxService));
			toolboxService.SetSelectedToolboxItem(Item(toolbox, tool));
			DiagramView view = new DiagramView { Diagram = diagram, Toolbox = toolboxService };
			// Entering the view with a connection tool selected must leave a ConnectAction as the
			// active mouse action, as the cast requires. Its Connect result reports whether the
			// link was made.
			diagram.OnViewMouseEnter(new DiagramPointEventArgs(view.DiagramClientView, new PointD(0, 0)));
			return ((ConnectAction)view.DiagramClientView.ActiveMouseAction).Connect(Shape(diagram, source), Shape(diagram, target));
		}

		private static ShapeElement Shape(dratenixDiagram diagram, string name)
		{
			// Link shapes are skipped for named elements, and a comment shape is matched by its
			// Text. The first matching shape is returned.
			return diagram.NestedChildShapes.First(s => !(s is BinaryLinkShape) && (s.ModelElement as NamedElement)?.Name == name || (s.ModelElement as Comment)?.Text == name);
		}

		private static string[] Connectors(Diagram diagram)
		{
			// Each link becomes its domain class name and end names, e.g. "AssociationConnector
			// Order -> Customer". The lines are sorted so tests compare against a fixed array.
			return diagram.NestedChildShapes.OfType<BinaryLinkShape>().Select(l => l.GetDomainClass().Name + " " + Name(l.FromShape.ModelElement) + " -> " + Name(l.ToShape.ModelElement)).OrderBy(s => s).ToArray();
		}

		private static string Name(ModelElement element)
		{
			// Comments have no name, so they are shown as "comment".
			return element is Comment ? "comment" : ((NamedElement)element).Name;
		}

		[Fact]
		public void OpeningAModelInTheIdeStopsAtTheCommandSetsHiddenStringTable()
		{
			Host host = new Host(new StringWriter());

			Exception stop = Assert.ThrowsAny<Exception>(() => host.Open(Path.Combine(NewFolder(), "new.dratenix")));

			// Walks inner exceptions to the first TypeInitializationException. The type whose
			// static setup failed is dratenix.DslPackage.Constants, and its inner exception names
			// App.Strings.StringResources.
			while (!(stop is TypeInitializationException))
				stop = stop.InnerException;
			Assert.Equal("dratenix.DslPackage.Constants", ((TypeInitializationException)stop).TypeName);
			Assert.Equal("App.Strings.StringResources", ((TypeInitializationException)stop.InnerException).TypeName);
		}

		[Fact]
		public void BuildsAModelFromTheToolbox()
		{
			dratenixDiagram diagram = NewDiagram(NewFolder());
			dratenixToolboxHelper toolbox = new dratenixToolboxHelper(new ServiceContainer());
			Add(diagram, toolbox, "PersistentRootObjectTool");
			foreach (string name in new[] { "Order", "Line", "Customer", "RushOrder" })
			{
				Add(diagram, toolbox, "PersistentObjectTool");
				// The shape just dropped is last in NestedChildShapes, so this names the new
				// object and fixes the order asserted below.
				Rename(diagram.NestedChildShapes.Last().ModelElement, name);
			}
			Add(diagram, toolbox, "Comment");

			// Each connection tool must succeed between the named shapes; the comment is found
			// through the Text match in Shape.
			Assert.True(Connect(diagram, toolbox, "Association", "Order", "Customer"));
			Assert.True(Connect(diagram, toolbox, "Containment", "Order", "Line"));
			Assert.True(Connect(diagram, toolbox, "Generalization", "Order", "RushOrder"));
			Assert.True(Connect(diagram, toolbox, "CommentLink", "", "Order"));

			PersistentObjectModel model = (PersistentObjectModel)diagram.ModelElement;
			Assert.NotNull(model.PersistentRootObject);
			Assert.Equal(new[] { "Order", "Line", "Customer", "RushOrder" }, model.PersistentObjects.Select(o => o.Name));
			Assert.Equal(new[] { "AssociationConnector Order -> Customer", "CommentConnector comment -> Order", "ContainmentConnector Order -> Line", "GeneralizationConnector Order -> RushOrder" }, Connectors(diagram));
		}

		[Fact]
		public void OpensAModelFileWithItsObjectsLinksAndShapes()
		{
			SerializationResult result = new SerializationResult();

			PersistentObjectModel model = Load(Path.Combine(Data, "Shop.dratenix"), result);

			// string.Join over the result lists any serialization messages if the load fails.
			Assert.False(result.Failed, string.Join("; ", result));
			Assert.Equal("ShopRoot", model.PersistentRootObject.Name);
			PersistentObject order = model.PersistentObjects.Single(o => o.Name == "Order");
			Assert.Equal(new[] { "Number : Int32", "Placed : DateTime" }, order.Properties.Select(p => p.NameAndType));
			Assert.Equal("Total", order.Methods.Single().Name);
			Assert.Equal("OrderLine", order.ContainedTargets.Single().Name);
			Assert.Equal("Customer", order.AssociatedTargets.Single().Name);
			Assert.Equal("RushOrder", order.Subclasses.Single().Name);
			Assert.Equal("Order", model.Comments.Single().Subjects.Single().Name);
			// The diagram is loaded into the same store as the model, so it is found there rather
			// than returned by Load.
			dratenixDiagram diagram = model.Store.ElementDirectory.FindElements<dratenixDiagram>().Single();
			Assert.Equal(new[] { "AssociationConnector Order -> Customer", "CommentConnector comment -> Order", "ContainmentConnector Order -> OrderLine", "GeneralizationConnector Order -> RushOrder" }, Connectors(diagram));
		}

		[Fact]
		public void ReopensTheExtensiblePropertyValuesItSaved()
		{
			string file = Path.Combine(NewFolder(), "Shop.dratenix");
			PersistentObjectModel model = Load(Path.Combine(Data, "Shop.dratenix"), new SerializationResult());
			PersistentObject order = model.PersistentObjects.Single(o => o.Name == "Order");
			using (Transaction t = model.Store.TransactionManager.BeginTransaction("Set values"))
			{
				// No stereotypes: the default ones take their names from the hidden string table.
				model.DefinedStereoTypesAsList = new System.Collections.Generic.List<StereoType>();
				((IExtensiblePropertiesObject)model).SetValue(model, "Owner", "Ann");
				((IExtensiblePropertiesObject)order.Properties[0]).SetValue(null, "Column", "NUM");
				((IExtensiblePropertiesObject)order.Methods[0]).SetValue(null, "Kind", "Sum");
				t.Commit();
			}
			// SaveModel writes only the model file; the reload below reads it without an existing
			// diagram file.
			dratenixSerializationHelper.Instance.SaveModel(new SerializationResult(), model, file);

			model = Load(file, new SerializationResult());
			order = model.PersistentObjects.Single(o => o.Name == "Order");

			// All three values must come back from the reloaded file in the same order they were
			// set.
			Assert.Equal(new object[] { "Ann", "NUM", "Sum" }, new[] { ((IExtensiblePropertiesObject)model).GetValue(null, "Owner", null),
				((IExtensiblePropertiesObject)order.Properties[0]).GetValue(null, "Column", null), ((IExtensiblePropertiesObject)order.Methods[0]).GetValue(null, "Kind", null) });
		}

		[Fact]
		public void DefiningAnExtensiblePropertyOnAModelWithoutStereotypesGoesOnToMakeTheStereotypeAndStopsAtTheHiddenStringTable()
		{
			PersistentObjectModel model = Load(Path.Combine(Data, "Shop.dratenix"), new SerializationResult());
			using (Transaction t = model.Store.TransactionManager.BeginTransaction("Define"))
			{
				// With no stereotypes left, each EnsureExtensiblePropertyDefined call must try to
				// make one and throws. The transaction is disposed without a commit.
				model.DefinedStereoTypesAsList = new System.Collections.Generic.List<StereoType>();

				Containment containment = model.Store.ElementDirectory.FindElements<Containment>().Single();
				Generalization generalization = model.Store.ElementDirectory.FindElements<Generalization>().Single();

				// A new stereotype takes its default name from the hidden string table.
				Assert.Equal("The string table is not part of the project.", Assert.Throws<NotSupportedException>(() => containment.EnsureExtensiblePropertyDefined("Owner", typeof(string), "Ann")).Message);
				Assert.Equal("The string table is not part of the project.", Assert.Throws<NotSupportedException>(() => generalization.EnsureExtensiblePropertyDefined("Owner", typeof(string), "Ann")).Message);
			}
		}

		[Fact]
		public void SavingStopsAtTheHiddenStringTable()
		{
			string folder = NewFolder();
			dratenixDiagram diagram = NewDiagram(folder);
			Add(diagram, new dratenixToolboxHelper(new ServiceContainer()), "PersistentObjectTool");
			string file = Path.Combine(folder, "new.dratenix");

			// Saving model and diagram together throws NotSupportedException with the string table
			// message.
			NotSupportedException stop = Assert.Throws<NotSupportedException>(() => dratenixSerializationHelper.Instance.SaveModelAndDiagram(
				new SerializationResult(), (PersistentObjectModel)diagram.ModelElement, file, diagram, file + ".diagram", System.Text.Encoding.UTF8, false));

			Assert.Equal("The string table is not part of the project.", stop.Message);
			// The file keeps the zero length NewDiagram wrote, so the failed save left it
			// untouched.
			Assert.Equal(0, new FileInfo(file).Length);
		}

		[Fact]
		public void ValidateReportsThePropertyChecksAndStopsAtTheHiddenStringsOfTheModelChecks()
		{
			dratenixDiagram diagram = NewDiagram(NewFolder());
			dratenixToolboxHelper toolbox = new dratenixToolboxHelper(new ServiceContainer());
			Add(diagram, toolbox, "PersistentRootObjectTool");
			PersistentRootObject root = ((PersistentObjectModel)diagram.ModelElement).PersistentRootObject;
			using (Transaction t = diagram.Store.TransactionManager.BeginTransaction("Add property"))
			{
				// A property whose name is blank triggers the OSL_PropertyNameEmpty check.
				root.Properties.Add(new Property(diagram.Store) { Name = " " });
				t.Commit();
			}
			ValidationController controller = new ValidationController();

			// The first run, with only the root and its blank property, yields that one message.
			// After a PersistentObject is added, a second run throws, and its inner exception is
			// the string table NotSupportedException.
			controller.Validate(diagram.Store, ValidationCategories.Menu);
			string[] messages = controller.ValidationMessages.Select(m => m.Code + " " + m.Description).ToArray();
			Add(diagram, toolbox, "PersistentObjectTool");
			Exception stop = Assert.ThrowsAny<Exception>(() => controller.Validate(diagram.Store, ValidationCategories.Menu));

			Assert.Equal(new[] { "OSL_PropertyNameEmpty Attribute name cannot be empty." }, messages);
			Assert.Equal("The string table is not part of the project.", Assert.IsType<NotSupportedException>(stop.InnerException).Message);
		}

		[Fact]
		public void ATemplateListsThePersistentObjectsThroughTheDirectiveProcessorThePackageRegisters()
		{
			string folder = NewFolder(), template = Path.Combine(folder, "list.tt");
			// The directive's FileName names Shop.dratenix, so the data file is copied into the
			// template's folder.
			File.Copy(Path.Combine(Data, "Shop.dratenix"), Path.Combine(folder, "Shop.dratenix"));
			File.WriteAllText(template, "<#@ template inherits=\"Microsoft.VisualStudio.TextTemplating.Modeling.ModelingTextTransformation\" hostspecific=\"true\" #>\n"
				+ "<#@ DorbevoPersistentObjectDiagram processor=\"DorbevoPersistentObjectDiagramDirectiveProcessor\" requires=\"FileName='Shop.dratenix'\" #>\n"
				+ "<# foreach (var o in this.PersistentObjectModel.PersistentObjects) { #><#= o.Name #>;<# } #>");
			Host host = new Host(new StringWriter());

			host.Execute("transform " + template);

			Assert.Contains("wrote ", host.Out.ToString());
			// Names come out in the file's order, followed by ";" each.
			Assert.Equal("Order;OrderLine;Customer;RushOrder;", File.ReadAllText(Path.ChangeExtension(template, ".txt")).Trim());
		}

		[Theory]
		[InlineData("Generalization", "Customer", "RushOrder")]
		[InlineData("Association", "Order", "ShopRoot")]
		[InlineData("CommentLink", "Order", "Customer")]
		public void ConnectionToolsRefuseWhatTheirConnectionBuildersRefuse(string tool, string source, string target)
		{
			dratenixDiagram diagram = NewDiagram(NewFolder());
			dratenixToolboxHelper toolbox = new dratenixToolboxHelper(new ServiceContainer());
			Add(diagram, toolbox, "PersistentRootObjectTool");
			Rename(((PersistentObjectModel)diagram.ModelElement).PersistentRootObject, "ShopRoot");
			foreach (string name in new[] { "Order", "Customer", "RushOrder" })
			{
				Add(diagram, toolbox, "PersistentObjectTool");
				Rename(diagram.NestedChildShapes.Last().ModelElement, name);
			}
			// The setup's one link, a generalization from Order to RushOrder, must succeed. Each
			// refused case then returns false and leaves that link as the only one.
			Assert.True(Connect(diagram, toolbox, "Generalization", "Order", "RushOrder"));

			Assert.False(Connect(diagram, toolbox, tool, source, target));
			Assert.Single(diagram.NestedChildShapes.OfType<BinaryLinkShape>());
		}

		[Fact]
		public void OpeningAFileWithALinkToAMissingObjectFails()
		{
			string file = Path.Combine(NewFolder(), "broken.dratenix");
			// Points a moniker at an object the file does not hold. The load must fail with this
			// exact error text.
			File.WriteAllText(file, File.ReadAllText(Path.Combine(Data, "Shop.dratenix")).Replace("element Shop/Customer", "element Shop/Supplier"));
			SerializationResult result = new SerializationResult();

			Load(file, result);

			Assert.True(result.Failed);
			Assert.Contains(result, m => m.Kind == SerializationMessageKind.Error && m.Message == "Moniker '/element Shop/Supplier' refers to no element.");
		}
	}
}
