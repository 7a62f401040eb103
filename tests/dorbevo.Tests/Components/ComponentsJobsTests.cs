/*
 * Drives the Components designer through a DevEnv Host for building, saving, validating, laying
 * out, exporting and templating models. Most tests open a new .tacmpt in a fresh temp folder or a
 * copy of data/Components/Shop.tacmpt, run text commands through Run, and check either the printed
 * text or the store reached through the doc data. Ports are dropped by DropPort, which merges a
 * toolbox item's prototype into a named component inside a transaction. Several tests skip the
 * host and load files straight into a new Store with ComponentsDesignerSerializationHelper,
 * checking the SerializationResult. The image export test starts DevEnv.exe as a separate process
 * under xvfb-run and mono.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using DevEnv;
using dorbevo.Modelling.Components;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Shell;
using Xunit;

namespace dorbevo.Tests.Components
{
	/// <summary>The Components designer's jobs, run as DevEnv runs them: package, editor factory, doc data, command set.</summary>
	public class ComponentsJobsTests
	{
		/// <summary>
		/// Test data folder beside the test binaries; CopyShop needs Shop.tacmpt there.
		/// </summary>
		private static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Components");

		private static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "cmp-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		private static string CopyShop()
		{
			string file = Path.Combine(NewFolder(), "Shop.tacmpt");
			// The copy goes into a fresh folder, so tests may rewrite or lay it out without
			// touching the shared data file.
			File.Copy(Path.Combine(Data, "Shop.tacmpt"), file);
			return file;
		}

		private static Host Open(string file)
		{
			Host host = new Host(new StringWriter());
			host.Open(file);
			return host;
		}

		private static string Run(Host host, params string[] commands)
		{
			// host.Out must be a StringWriter. Taking text from the current length returns only
			// what these commands print.
			StringBuilder output = ((StringWriter)host.Out).GetStringBuilder();
			int start = output.Length;
			foreach (string command in commands)
				host.Execute(command);
			return output.ToString().Substring(start).Replace("\r", "");
		}

		private static Store StoreOf(Host host)
		{
			return ((ModelingDocData)host.DocData).Store;
		}

		private static T Named<T>(Host host, string name) where T : NamedElement
		{
			// Single throws if no element or several elements carry the name, so callers rely on
			// unique names.
			return StoreOf(host).ElementDirectory.FindElements<T>().Single(e => e.Name == name);
		}

		/// <summary>Drops a port tool onto a component, as the IDE's drop onto the component's shape does.</summary>
		private static void DropPort(Host host, string tool, string component)
		{
			// Fetches the item's toolbox data in the container format and unwraps its
			// ModelingToolboxItem to reach the element group prototype.
			ToolboxItemContainer container = (ToolboxItemContainer)((ModelingPackage)host.Package).GetToolboxItemContent("dorbevo.Modelling.Components.DslPackage." + tool + "ToolboxItem", "CF_TOOLBOXITEMCONTAINER");
			Component target = Named<Component>(host, component);
			using (Transaction t = target.Store.TransactionManager.BeginTransaction("Drop " + tool))
			{
				// Merging the prototype into the component adds the port as its child. The commit
				// keeps the port in the store.
				new ElementOperations(host, target.Partition).MergeElementGroupPrototype(target, ((ModelingToolboxItem)container.GetToolboxItem(null)).Prototype);
				t.Commit();
			}
		}

		private static string[] Errors(Host host)
		{
			// Returns only error descriptions, without the message type, for comparison with plain
			// strings.
			VsValidationController controller = (VsValidationController)host.DocData.GetType().GetProperty("ValidationController").GetValue(host.DocData);
			return controller.ErrorMessages.Select(m => m.Description).ToArray();
		}

		[Fact]
		public void ANewModelBuiltFromTheToolboxIsListed()
		{
			Host host = Open(Path.Combine(NewFolder(), "new.tacmpt"));
			// Default names follow drop order: Component1, Component2, Component3 and Comment1.
			Run(host, "add Component", "add Component", "add Component", "add Comment");
			DropPort(host, "OutPort", "Component1");
			DropPort(host, "InPort", "Component2");
			// The two ports are joined by ConnectionBuilder inside a committed transaction rather
			// than by a connect command.
			using (Transaction t = StoreOf(host).TransactionManager.BeginTransaction("Connect"))
			{
				ConnectionBuilder.Connect(Named<OutPort>(host, "OutPort1"), Named<InPort>(host, "InPort1"));
				t.Commit();
			}

			string listing = Run(host, "connect Generalization Component3 Component1", "connect CommentConnector Comment1 Component2", "list");

			// ComponentModel has no name, so its line ends in a space; ports are listed under
			// their components.
			Assert.Contains("ComponentModel \n  Component Component1\n    OutPort OutPort1\n  Component Component2\n    InPort InPort1\n  Component Component3\n  Comment Comment1\n", listing);
			foreach (string connector in new[] { "AssociationLink OutPort1 -> InPort1", "GeneralizationLink Component3 -> Component1", "CommentLink Comment1 -> Component2" })
				Assert.Contains("connector " + connector, listing);
			// Each of the two components holds exactly one port.
			Assert.Equal(2, Named<Component>(host, "Component1").Ports.Count + Named<Component>(host, "Component2").Ports.Count);
		}

		[Fact]
		public void ASavedModelLoadsTheSameAndReopeningItStopsAtTheHiddenStringTable()
		{
			string file = Path.Combine(NewFolder(), "saved.tacmpt");
			Host host = Open(file);
			// The generalization makes Component1 the superclass of Component2, and Comment1's
			// subject is Component2, as checked after loading.
			Run(host, "add Component", "add Component", "add Comment", "connect Generalization Component1 Component2", "connect CommentConnector Comment1 Component2");

			string saved = Run(host, "save");
			// Loads the saved file into a separate Store, apart from the host, so its content is
			// checked directly.
			Store store = new Store(typeof(ComponentsDesignerDomainModel));
			SerializationResult result = new SerializationResult();
			ComponentModel model = ComponentsDesignerSerializationHelper.Instance.LoadModel(result, store, file, null, null, null);

			Assert.Equal("saved " + file + "\n", saved);
			Assert.False(result.Failed, string.Join("; ", result));
			Assert.Equal(new[] { "Component1", "Component2" }, model.Components.Select(c => c.Name));
			Assert.Equal("Component1", model.Components[1].Superclass.Name);
			Assert.Equal("Component2", model.Comments.Single().Subjects.Single().Name);
			// Reopening in a Host throws. The message may be on the exception itself or on its
			// inner exception, hence the ?? fallback.
			Exception stop = Assert.ThrowsAny<Exception>(() => Open(file));
			Assert.Equal("The string table is not part of the project.", (stop.InnerException ?? stop).Message);
		}

		[Fact]
		public void DefiningAnExtensiblePropertyOnAModelWithoutStereotypesAddsTheStereotype()
		{
			Host host = Open(Path.Combine(NewFolder(), "plain.tacmpt"));
			Run(host, "add Component");
			Component component = Named<Component>(host, "Component1");
			bool defined;
			using (Transaction t = StoreOf(host).TransactionManager.BeginTransaction("Define"))
			{
				// A stored model's stereotype list replaces the defaults on load and may lack this type.
				component.ComponentModel.DefinedStereoTypesAsList = new System.Collections.Generic.List<StereoType>();
				// The call returns true and the value is readable straight after, even with the
				// stereotype list emptied.
				defined = component.EnsureExtensiblePropertyDefined("Owner", typeof(string), "Ann");
				t.Commit();
			}

			Assert.True(defined);
			Assert.Equal("Ann", component.GetExtensiblePropertyValue("Owner"));
		}

		[Fact]
		public void ValidateAllReportsTwoElementsOfOneNameAndNothingOnACleanModel()
		{
			Host clean = Open(Path.Combine(NewFolder(), "clean.tacmpt"));
			Run(clean, "add Component", "add Component", "run Validate All");
			Host twice = Open(Path.Combine(NewFolder(), "twice.tacmpt"));
			Run(twice, "add Component", "add Component");
			using (Transaction t = StoreOf(twice).TransactionManager.BeginTransaction("Rename"))
			{
				// Two components now share the name Component1; Named could no longer find either
				// one by name.
				Named<Component>(twice, "Component2").Name = "Component1";
				t.Commit();
			}

			Run(twice, "run Validate All");

			Assert.Empty(Errors(clean));
			// The clean model has no errors. The renamed one yields exactly one message, with the
			// unnamed model shown as "<>".
			Assert.Equal(new[] { "The name <>::Component1 is used by both Component1 and Component1." }, Errors(twice));
		}

		[Fact]
		public void LayoutMovesTheShapes()
		{
			Host host = Open(CopyShop());
			string before = Run(host, "list");

			string after = Run(host, "run Layout", "list");

			Assert.NotEqual(before, after);
			// Cuts each line at its first " at " and sorts the prefixes. The same shapes and
			// connectors must remain, and only the text after " at " may change.
			Assert.Equal(before.Split('\n').OrderBy(l => l.Split(new[] { " at " }, StringSplitOptions.None)[0]).Select(l => l.Split(new[] { " at " }, StringSplitOptions.None)[0]),
				after.Split('\n').OrderBy(l => l.Split(new[] { " at " }, StringSplitOptions.None)[0]).Select(l => l.Split(new[] { " at " }, StringSplitOptions.None)[0]));
		}

		[Fact]
		public void ExportImageWritesAWatermarkedPngThroughTheSaveDialog()
		{
			string model = CopyShop(), image = Path.Combine(Path.GetDirectoryName(model), "shop.png");
			// Runs DevEnv.exe from the test folder on a virtual X display (xvfb-run -a) under
			// mono, passing the copied model path.
			ProcessStartInfo start = new ProcessStartInfo("xvfb-run", "-a mono \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DevEnv.exe") + "\" \"" + model + "\"")
			{
				UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
			};
			using (Process devenv = Process.Start(start))
			{
				// Commands go in on standard input. Closing it ends the input, and all output is
				// read before waiting so the child cannot block on a full pipe; the wait allows
				// 120000 ms.
				devenv.StandardInput.WriteLine("answer " + image);
				devenv.StandardInput.WriteLine("run Export Image");
				devenv.StandardInput.Close();
				devenv.StandardOutput.ReadToEnd();
				Assert.True(devenv.WaitForExit(120000));
			}

			using (Bitmap png = new Bitmap(image))
			{
				// Same check as above: the first pixel in row 40 whose blue exceeds red by more
				// than 30 must exist, since a default Color has alpha 0.
				Color watermark = Enumerable.Range(0, png.Width).Select(x => png.GetPixel(x, 40)).FirstOrDefault(c => c.B > c.R + 30);
				Assert.NotEqual(0, watermark.A);
			}
		}

		[Fact]
		public void ATemplateListsTheComponentsThroughTheDirectiveProcessorThePackageRegisters()
		{
			string model = CopyShop(), template = Path.Combine(Path.GetDirectoryName(model), "list.tt");
			// For each component the template prints "Name:", then each port as name, ">", its
			// target count and a space, then ";". For example, "Orders:Invoices>1 ;" means Orders
			// has port Invoices with one target.
			File.WriteAllText(template, "<#@ template inherits=\"Microsoft.VisualStudio.TextTemplating.Modeling.ModelingTextTransformation\" hostspecific=\"true\" #>\n"
				+ "<#@ DorbevoComponentDiagram processor=\"DorbevoComponentDiagramDirectiveProcessor\" requires=\"FileName='Shop.tacmpt'\" #>\n"
				+ "<# foreach (var c in this.ComponentModel.Components) { #><#= c.Name #>:<# foreach (var p in c.Ports) { #><#= p.Name #>><#= p.Targets.Count #> <# } #>;<# } #>");
			// No document is open; the processor reads Shop.tacmpt from the template's folder,
			// where CopyShop placed it.
			Host host = new Host(new StringWriter());

			string output = Run(host, "transform " + template);

			Assert.Contains("wrote ", output);
			Assert.Equal("Orders:Invoices>1 ;Billing:Invoices>0 ;Service:;", File.ReadAllText(Path.ChangeExtension(template, ".txt")).Trim());
		}

		[Theory]
		[InlineData("Generalization Component3 Component2", "cannot connect Component3 to Component2")]
		[InlineData("Connection Component1 Component3", "cannot connect Component1 to Component3")]
		[InlineData("CommentConnector Component1 Comment1", "cannot connect Component1 to Comment1")]
		[InlineData("Connection OutPort1 InPort1", "cannot connect OutPort1 to InPort1")]
		public void ConnectionToolsJoinOnlyWhatTheirRelationshipAllows(string connect, string expected)
		{
			Host host = Open(Path.Combine(NewFolder(), "tools.tacmpt"));
			// The shared setup already holds a generalization from Component1 to Component2, an
			// OutPort on Component1 and an InPort on Component2 joined by a connection. Each case
			// must print only a refusal line, including the case that repeats the OutPort1 to
			// InPort1 connection.
			Run(host, "add Component", "add Component", "add Component", "add Comment", "connect Generalization Component1 Component2",
				"add OutPort on Component1", "add InPort on Component2", "connect Connection OutPort1 InPort1");

			string output = Run(host, "connect " + connect);

			Assert.Equal(expected + "\n", output);
		}

		[Fact]
		public void AModelFileWithoutIndentationLoadsItsBlocks()
		{
			string file = CopyShop();
			// Removes all whitespace between tags, so the file has no indentation or line breaks
			// between elements.
			File.WriteAllText(file, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(file), @">\s+<", "><"));
			SerializationResult result = new SerializationResult();

			ComponentModel model = ComponentsDesignerSerializationHelper.Instance.LoadModel(result, new Store(typeof(ComponentsDesignerDomainModel)), file, null, null, null);

			Assert.False(result.Failed, string.Join("; ", result));
			// Port names and target counts must match what the indented file gives the template
			// test.
			Assert.Equal("Invoices>1 Invoices>0", string.Join(" ", model.Components.SelectMany(c => c.Ports).Select(p => p.Name + ">" + p.Targets.Count)));
			Assert.Equal("Service", model.Components.Single(c => c.Name == "Billing").Superclass.Name);
		}

		[Fact]
		public void AReferenceToAMissingComponentFailsTheLoad()
		{
			string file = CopyShop();
			// Swaps the escaped reference to <Shop>::Billing for a component name that does not
			// exist. The load must fail with an error mentioning that name.
			File.WriteAllText(file, File.ReadAllText(file).Replace("&lt;Shop&gt;::Billing\"", "&lt;Shop&gt;::Shipping\""));
			SerializationResult result = new SerializationResult();

			ComponentsDesignerSerializationHelper.Instance.LoadModel(result, new Store(typeof(ComponentsDesignerDomainModel)), file, null, null, null);

			Assert.True(result.Failed);
			Assert.Contains(result, m => m.Kind == SerializationMessageKind.Error && m.Message.Contains("Shipping"));
		}
	}
}
