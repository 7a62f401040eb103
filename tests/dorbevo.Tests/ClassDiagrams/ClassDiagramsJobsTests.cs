/*
 * Exercises the Class Diagrams designer end to end through a DevEnv Host. Each test opens a .tacls
 * file in its own temp folder, drives the host with text commands such as add, connect, list,
 * save, run, answer and transform, and reads back what the host prints. Run returns only the text
 * printed by the commands it was given, so one host can be driven several times in a test. Build
 * drops a fixed set of elements and connectors and returns the listing. Later tests edit that
 * model inside store transactions, save it, reopen it in a second Host and compare.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using DevEnv;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using dorbevo.Modelling.ClassDiagrams;
using Xunit;
using Multiplicity = dorbevo.Modelling.ClassDiagrams.Multiplicity;

namespace dorbevo.Tests.ClassDiagrams
{
	/// <summary>The Class Diagrams designer's jobs, run as DevEnv runs them: package, editor factory, doc data, command set.</summary>
	[Collection("ClassDiagrams")]
	public class ClassDiagramsJobsTests
	{
		/// <summary>
		/// Prefix of every toolbox item id used here; the add and connect commands append the
		/// item's own name, e.g. Tool + "ModelClassToolboxItem".
		/// </summary>
		private const string Tool = "dorbevo.Modelling.ClassDiagrams.DslPackage.";

		private static string NewFile()
		{
			// A Guid-named folder per call keeps tests from sharing a model or its ".diagram"
			// companion. The file name is the same in every folder, so tests that place files
			// beside it go through Path.GetDirectoryName.
			string folder = Path.Combine(Path.GetTempPath(), "cd-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, "shop.tacls");
		}

		private static Host Open(string file)
		{
			// The host must write to a StringWriter, because Run casts host.Out back to that type
			// to read the text.
			Host host = new Host(new StringWriter());
			host.Open(file);
			return host;
		}

		private static string Run(Host host, params string[] commands)
		{
			StringWriter output = (StringWriter)host.Out;
			// Records how much text already exists, so the result holds only what these commands
			// print. For example, if Build printed 500 characters earlier, a later "save" returns
			// the text from index 500 on.
			int start = output.GetStringBuilder().Length;
			foreach (string command in commands)
				host.Execute(command);
			// Carriage returns are removed so assertions can use "\n" alone, whatever line ending
			// the host writes.
			return output.ToString().Substring(start).Replace("\r", "");
		}

		/// <summary>Two classes with attributes and operations, an interface with an operation, an association, a
		/// generalization, an implementation and a comment on a class, dropped and connected from the toolbox.</summary>
		private static string Build(Host host)
		{
			// Default names follow drop order (ModelClass1, ModelClass2, ModelInterface1), and the
			// "on" and connect commands refer to those names. Reordering the adds would change
			// which element each later command hits. The closing "list" makes the listing the
			// return value.
			return Run(host, "add " + Tool + "ModelClassToolboxItem", "add " + Tool + "ModelClassToolboxItem", "add " + Tool + "ModelInterfaceToolboxItem",
				"add " + Tool + "CommentToolboxItem", "add " + Tool + "AttributeToolboxItem on ModelClass1", "add " + Tool + "AttributeToolboxItem on ModelClass1",
				"add " + Tool + "ClassOperationToolboxItem on ModelClass1", "add " + Tool + "AttributeToolboxItem on ModelClass2",
				"add " + Tool + "ClassOperationToolboxItem on ModelClass2", "add " + Tool + "InterfaceOperationToolboxItem on ModelInterface1",
				"connect " + Tool + "AssociationToolboxItem ModelClass1 ModelClass2", "connect " + Tool + "GeneralizationToolboxItem ModelClass1 ModelClass2",
				"connect " + Tool + "GeneralizationToolboxItem ModelInterface1 ModelClass1", "connect " + Tool + "CommentsReferenceTypesToolboxItem Comment ModelClass1",
				"list");
		}

		private static string[] Messages(Host host)
		{
			// ValidationController is read by reflection from the doc data's runtime type and cast
			// to VsValidationController. Each message becomes "Type Description", e.g. "Error
			// There is a Generalization loop through ModelClass1."
			VsValidationController controller = (VsValidationController)host.DocData.GetType().GetProperty("ValidationController").GetValue(host.DocData);
			return controller.ValidationMessages.Select(m => m.Type + " " + m.Description).ToArray();
		}

		[Fact]
		public void AClassModelBuiltFromTheToolboxIsListed()
		{
			string listing = Build(Open(NewFile()));

			// Children are indented two spaces per level. ModelRoot and Comment carry no name, so
			// the root line ends in a space and the comment line is bare.
			Assert.Contains("ModelRoot \n  ModelClass ModelClass1\n    ModelAttribute ModelAttribute1\n    ModelAttribute ModelAttribute2\n    ClassOperation ClassOperation1\n"
				+ "  ModelClass ModelClass2\n    ModelAttribute ModelAttribute1\n    ClassOperation ClassOperation1\n  ModelInterface ModelInterface1\n    InterfaceOperation InterfaceOperation1\n  Comment\n", listing);
			// Connector lines are checked one at a time because their order is not asserted. The
			// generalization tool used from the interface to a class shows up as an
			// ImplementationConnector.
			foreach (string connector in new[] { "AssociationConnector ModelClass1 -> ModelClass2", "GeneralizationConnector ModelClass1 -> ModelClass2",
				"ImplementationConnector ModelInterface1 -> ModelClass1", "CommentConnector Comment -> ModelClass1" })
				Assert.Contains("connector " + connector + "\n", listing);
		}

		[Fact]
		public void ASavedModelReopensWithTheSameElementsShapesConnectorsAndProperties()
		{
			string file = NewFile();
			Host host = Open(file);
			string built = Build(host);
			ModelingDocData docData = (ModelingDocData)host.DocData;
			// Types[0] is ModelClass1, the first class Build drops.
			ModelClass first = (ModelClass)((ModelRoot)docData.RootElement).Types[0];
			// Every store change runs inside a transaction that is committed. The edits touch an
			// attribute's type and multiplicity, the association's sort and target multiplicity,
			// and an extensible property value, and each must survive the round trip.
			using (Transaction t = docData.Store.TransactionManager.BeginTransaction("Edit"))
			{
				first.Attributes[0].Type = "decimal";
				first.Attributes[0].Multiplicity = "0..1";
				Association.GetLinksToTargets(first)[0].Sort = AssociationSort.Composition;
				Association.GetLinksToTargets(first)[0].TargetMultiplicity = Multiplicity.OneMany;
				((IExtensiblePropertiesObject)first).SetExtensiblePropertyInstanceValues(new[] { new ExtensiblePropertyInstance { Name = "Owner", ValueAsString = "Sales" } }.ToList());
				t.Commit();
			}
			// Saving writes both the model and file + ".diagram", which is checked after
			// reopening.
			Run(host, "save");

			Host reopenedHost = Open(file);
			string reopened = Run(reopenedHost, "list");

			Assert.True(File.Exists(file + ".diagram"));
			// Keeps from Build's output only the ModelRoot line, the indented element lines and
			// the shape and connector lines, dropping anything else the commands printed. Both
			// sides are sorted, so reopening may list them in a different order.
			string[] lines = built.Split('\n').Where(l => l.StartsWith(" ") || l.StartsWith("ModelRoot") || l.StartsWith("shape") || l.StartsWith("connector")).ToArray();
			Assert.Equal(lines.OrderBy(l => l), reopened.Split('\n').Where(l => l.Length > 0).OrderBy(l => l));
			// The class is looked up by name rather than by index, so the check does not depend on
			// the reopened order.
			ModelClass read = ((ModelRoot)((ModelingDocData)reopenedHost.DocData).RootElement).Types.OfType<ModelClass>().Single(c => c.Name == first.Name);
			Assert.Equal(new[] { "decimal", "0..1" }, new[] { read.Attributes[0].Type, read.Attributes[0].Multiplicity });
			Assert.Equal("Sales", ((IExtensiblePropertiesObject)read).GetExtensiblePropertyInstanceValues().Single(p => p.Name == "Owner").ValueAsString);
			Association association = Association.GetLinksToTargets(read).Single();
			Assert.Equal(AssociationSort.Composition, association.Sort);
			Assert.Equal(Multiplicity.OneMany, association.TargetMultiplicity);
			Assert.Equal("ModelClass2", association.Target.Name);
		}

		[Fact]
		public void ASavedModelReopensWithItsStereotypesAndExtensiblePropertyValues()
		{
			string file = NewFile();
			Host host = Open(file);
			ModelRoot root = (ModelRoot)((ModelingDocData)host.DocData).RootElement;
			using (Transaction t = root.Store.TransactionManager.BeginTransaction("Edit"))
			{
				// Adds an Owner definition to the second stereotype in the list and then sets the
				// root's Owner value. After save and reopen, both the definition and the single
				// value must be read back.
				root.DefinedStereoTypesAsList[1].DefinedProperties.Add(new ExtensibleProperty { PropertyName = "Owner", PropertyType = typeof(string) });
				((IExtensiblePropertiesObject)root).SetExtensiblePropertyInstanceValues(new[] { new ExtensiblePropertyInstance { Name = "Owner", ValueAsString = "Sales" } }.ToList());
				t.Commit();
			}
			Run(host, "save");

			ModelRoot read = (ModelRoot)((ModelingDocData)Open(file).DocData).RootElement;

			Assert.Equal("Owner", read.DefinedStereoTypesAsList[1].DefinedProperties.Single().PropertyName);
			Assert.Equal("Sales", ((IExtensiblePropertiesObject)read).GetExtensiblePropertyInstanceValues().Single().ValueAsString);
		}

		[Fact]
		public void APropertyIsDefinedForElementsWhoseTypeTheModelHasNoStereotypeForAndComesBackWhenReopened()
		{
			string file = NewFile();
			Host host = Open(file);
			Build(host);
			ModelRoot root = (ModelRoot)((ModelingDocData)host.DocData).RootElement;
			using (Transaction t = root.Store.TransactionManager.BeginTransaction("Define"))
			{
				// Emptying the stereotype list leaves no stereotype for Comment or Association.
				// EnsureExtensiblePropertyDefined must then still return true for each, and the
				// Sales values must load from the saved file.
				root.DefinedStereoTypesAsList = new System.Collections.Generic.List<StereoType>();
				Assert.True(root.Store.ElementDirectory.FindElements<Comment>().Single().EnsureExtensiblePropertyDefined("Owner", typeof(string), "Sales"));
				Assert.True(root.Store.ElementDirectory.FindElements<Association>().Single().EnsureExtensiblePropertyDefined("Owner", typeof(string), "Sales"));
				t.Commit();
			}
			Run(host, "save");

			ModelRoot read = (ModelRoot)((ModelingDocData)Open(file).DocData).RootElement;

			Assert.Equal("Sales", read.Store.ElementDirectory.FindElements<Comment>().Single().GetExtensiblePropertyValue("Owner"));
			Assert.Equal("Sales", read.Store.ElementDirectory.FindElements<Association>().Single().GetExtensiblePropertyValue("Owner"));
		}

		[Fact]
		public void SavingAModelWithAGeneralizationLoopWarnsAndIsRefused()
		{
			string file = NewFile();
			Host host = Open(file);
			Build(host);

			// Build already linked ModelClass1 to ModelClass2 by generalization, so this reverse
			// link closes a loop, and the save is expected to print "save canceled".
			string output = Run(host, "connect " + Tool + "GeneralizationToolboxItem ModelClass2 ModelClass1", "save");

			Assert.Contains("save canceled", output);
			Assert.Contains("Error There is a Generalization loop through ModelClass1.", Messages(host));
			// A zero length shows nothing was written. The file must exist for this check, since
			// FileInfo.Length throws on a missing file.
			Assert.Equal(0, new FileInfo(file).Length);
		}

		[Fact]
		public void ValidateAllGivesTheDesignersMessages()
		{
			Host host = Open(NewFile());
			Build(host);
			ModelingDocData docData = (ModelingDocData)host.DocData;
			ModelRoot root = (ModelRoot)docData.RootElement;
			using (Transaction t = docData.Store.TransactionManager.BeginTransaction("Rename"))
			{
				ModelClass first = (ModelClass)root.Types[0];
				// Giving the second attribute the first one's name produces both duplicate-name
				// errors expected below.
				first.Attributes[1].Name = first.Attributes[0].Name;
				foreach (ModelAttribute attribute in root.Types.OfType<ModelClass>().SelectMany(c => c.Attributes))
					attribute.Type = "string";
				// Types[2] is ModelInterface1; a blank name yields "A type has no name."
				root.Types[2].Name = " ";
				t.Commit();
			}

			Run(host, "connect " + Tool + "GeneralizationToolboxItem ModelClass2 ModelClass1", "run Validate All");

			// Messages are sorted before comparing, so the expected array is in sorted order and
			// must match exactly these four errors.
			Assert.Equal(new[] { "Error A type has no name.", "Error Class ModelClass1 has more than one attribute named ModelAttribute1.",
				"Error The name ModelClass1/ModelAttribute1 is used by both ModelAttribute1 and ModelAttribute1.",
				"Error There is a Generalization loop through ModelClass1." }, Messages(host).OrderBy(m => m));
		}

		[Fact]
		public void LayoutMovesTheShapes()
		{
			Host host = Open(NewFile());
			string before = Build(host);

			string after = Run(host, "run Layout", "list");

			// Only shape lines are compared. At least one shape must have moved after Layout,
			// while the count stays at the four shapes Build dropped.
			Assert.NotEqual(before.Split('\n').Where(l => l.StartsWith("shape")), after.Split('\n').Where(l => l.StartsWith("shape")));
			Assert.Equal(4, after.Split('\n').Count(l => l.StartsWith("shape")));
		}

		[Fact]
		public void ExportImageWritesAWatermarkedPngBecauseTheDesignerIsNotLicensed()
		{
			string file = NewFile(), image = Path.Combine(Path.GetDirectoryName(file), "shop.png");
			Host host = Open(file);
			Build(host);

			// The answer command gets the image path before Export Image runs, and the test then
			// opens that path as a bitmap.
			Run(host, "answer " + image, "run Export Image");

			using (Bitmap png = new Bitmap(image))
			{
				// Scans pixel row 40 from the left for the first colour whose blue exceeds its red
				// by more than 30. When nothing matches, FirstOrDefault returns the default Color
				// with alpha 0, so the assertion below fails.
				Color watermark = Enumerable.Range(0, png.Width).Select(x => png.GetPixel(x, 40)).FirstOrDefault(c => c.B > c.R + 30);
				Assert.NotEqual(0, watermark.A);
			}
		}

		[Fact]
		public void ATemplateListsTheTypesThroughTheDirectiveProcessorThePackageRegisters()
		{
			string file = NewFile(), template = Path.Combine(Path.GetDirectoryName(file), "types.tt");
			Host host = Open(file);
			Build(host);
			Run(host, "save");
			// The template's second directive names the directive processor and the model file.
			// Its body prints each type's name followed by ";".
			File.WriteAllText(template, "<#@ template inherits=\"Microsoft.VisualStudio.TextTemplating.Modeling.ModelingTextTransformation\" hostspecific=\"true\" #>\n"
				+ "<#@ DorbevoClassDiagram processor=\"DorbevoClassDiagramDirectiveProcessor\" requires=\"FileName='shop.tacls'\" #>\n"
				+ "<# foreach (var type in this.ModelRoot.Types) { #><#= type.Name #>;<# } #>");

			// A fresh host with no document open runs the transform, so the model comes from the
			// saved file on disk. The output goes to types.txt beside the template.
			string output = Run(new Host(new StringWriter()), "transform " + template);

			Assert.Contains("wrote ", output);
			// Only the two classes and the interface appear; the comment is not one of the root's
			// Types.
			Assert.Equal("ModelClass1;ModelClass2;ModelInterface1;", File.ReadAllText(Path.ChangeExtension(template, ".txt")).Trim());
		}
	}
}
