/*
 * Drives the Use Cases designer through DevEnv's Host, using scripted add and connect commands or
 * direct Store changes. It checks listings, validation errors, saved files, layout and template
 * output. Models come from a fresh GUID folder or from a copy of the Shop.tauc files in the test
 * output's data folder, so the sample itself is never written to. Run returns only the output its
 * commands appended, and Errors returns each validation message as code and description. Export
 * Image runs DevEnv.exe as a child process under xvfb-run.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DevEnv;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using dorbevo.Modelling.UseCases;
using Xunit;

namespace dorbevo.Tests.UseCases
{
	/// <summary>The Use Cases designer's jobs, run as DevEnv runs them: package, editor factory, doc data, command set.</summary>
	public class PackageJobsTests
	{
		/// <summary>
		/// Resolved from the domain's base directory, which the test assembly's initialiser points
		/// at the tests' output folder.
		/// </summary>
		private static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "UseCases");

		private static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "uc-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		private static string CopyShop()
		{
			string folder = NewFolder();
			// The pattern copies Shop.tauc and every file whose name starts with it, such as its
			// diagram file, keeping the file names unchanged.
			foreach (string file in Directory.GetFiles(Data, "Shop.tauc*"))
				File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
			return Path.Combine(folder, "Shop.tauc");
		}

		private static Host Open(string file)
		{
			Host host = new Host(new StringWriter());
			host.Open(file);
			return host;
		}

		private static string Run(Host host, params string[] commands)
		{
			StringWriter output = (StringWriter)host.Out;
			int start = output.GetStringBuilder().Length;
			foreach (string command in commands)
				host.Execute(command);
			// Carriage returns are kept here, so callers that match on \n strip them first.
			return output.ToString().Substring(start);
		}

		private static string[] Errors(Host host)
		{
			VsValidationController controller = (VsValidationController)host.DocData.GetType().GetProperty("ValidationController").GetValue(host.DocData);
			// Code and description are joined by one space, for example "UC006Loop There is a
			// Include loop through UseCase1.".
			return controller.ErrorMessages.Select(m => m.Code + " " + m.Description).ToArray();
		}

		[Fact]
		public void ANewModelBuiltFromTheToolboxIsListed()
		{
			Host host = Open(Path.Combine(NewFolder(), "new.tauc"));

			// add names each element by its type plus a running count per type (Actor1, Actor2,
			// UseCase1 to UseCase3, Comment1), and connect refers to those names as source then
			// target.
			string listing = Run(host, "add Actor", "add Actor", "add UseCase", "add UseCase", "add UseCase", "add Comment",
				"connect Association Actor1 UseCase1", "connect Include UseCase1 UseCase2", "connect Extend UseCase3 UseCase1",
				"connect Generalization Actor2 Actor1", "connect CommentSubjects Comment1 UseCase1", "list");

			// The root's line ends in a space before the newline, and its children follow in the
			// order they were added, indented by two spaces.
			Assert.Contains("UseCaseModel \n  Actor Actor1\n  Actor Actor2\n  UseCase UseCase1\n  UseCase UseCase2\n  UseCase UseCase3\n  Comment Comment1\n", listing.Replace("\r", ""));
			foreach (string connector in new[] { "AssociationConnector Actor1 -> UseCase1", "IncludeLink UseCase1 -> UseCase2", "ExtendLink UseCase3 -> UseCase1",
				"GeneralizationLink Actor2 -> Actor1", "CommentConnector Comment1 -> UseCase1" })
				Assert.Contains("connector " + connector, listing);
		}

		[Theory]
		[InlineData("Association")]
		[InlineData("Generalization")]
		public void ASecondIdenticalLinkIsRefused(string tool)
		{
			Host host = Open(Path.Combine(NewFolder(), "twice.tauc"));
			// The first link succeeds; the repeated connect must print "cannot connect" as its
			// first output and leave only one connector line.
			Run(host, "add Actor", "add UseCase", "connect " + tool + " Actor1 UseCase1");

			string output = Run(host, "connect " + tool + " Actor1 UseCase1", "list");

			Assert.StartsWith("cannot connect Actor1 to UseCase1", output);
			Assert.Single(output.Split('\n'), l => l.StartsWith("connector "));
		}

		[Fact]
		public void SavingStopsAtTheHiddenStringTable()
		{
			string file = Path.Combine(NewFolder(), "new.tauc");
			Host host = Open(file);
			Run(host, "add UseCase");

			// Save throws straight out of Execute without a wrapper. FileInfo.Length throws if the
			// file is absent, so the assert also requires the file to exist with nothing written
			// to it.
			NotSupportedException stop = Assert.Throws<NotSupportedException>(() => host.Execute("save"));

			Assert.Equal("The string table is not part of the project.", stop.Message);
			Assert.Equal(0, new FileInfo(file).Length);
		}

		[Fact]
		public void ValidateAllReportsIncludeAndGeneralizationLoopsAndNothingOnACleanModel()
		{
			Host clean = Open(CopyShop());
			Run(clean, "run Validate All");
			Host loops = Open(Path.Combine(NewFolder(), "loops.tauc"));
			// Each Include pair and each Generalization pair points both ways, making one loop of
			// each kind. Exactly two errors are expected, the Include loop first.
			Run(loops, "add Actor", "add Actor", "add UseCase", "add UseCase", "connect Include UseCase1 UseCase2", "connect Include UseCase2 UseCase1",
				"connect Generalization Actor1 Actor2", "connect Generalization Actor2 Actor1", "run Validate All");

			Assert.Empty(Errors(clean));
			Assert.Equal(new[] { "UC006Loop There is a Include loop through UseCase1.", "UC006Loop There is a Generalization loop through Actor1." }, Errors(loops));
		}

		[Fact]
		public void LayoutMovesTheShapes()
		{
			Host host = Open(CopyShop());
			string before = Run(host, "list");

			string after = Run(host, "run Layout", "list");

			// Layout has to change at least one listed line while keeping the line count, so
			// shapes move rather than appear or vanish.
			Assert.NotEqual(before, after);
			Assert.Equal(before.Split('\n').Length, after.Split('\n').Length);
		}

		[Fact]
		public void ExportImageWritesAWatermarkedPngThroughTheSaveDialog()
		{
			string model = CopyShop(), image = Path.Combine(Path.GetDirectoryName(model), "shop.png");
			// Runs DevEnv.exe under mono inside xvfb-run; "answer" gives the path that the save
			// dialog returns to Export Image.
			ProcessStartInfo start = new ProcessStartInfo("xvfb-run", "-a mono \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DevEnv.exe") + "\" \"" + model + "\"")
			{
				UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
			};
			using (Process devenv = Process.Start(start))
			{
				devenv.StandardInput.WriteLine("answer " + image);
				devenv.StandardInput.WriteLine("run Export Image");
				devenv.StandardInput.Close();
				// Standard output is drained before waiting so the child cannot stall on a full
				// pipe; the wait lasts at most two minutes.
				devenv.StandardOutput.ReadToEnd();
				Assert.True(devenv.WaitForExit(120000));
			}

			using (Bitmap png = new Bitmap(image))
			{
				// Looks along row 40 for a pixel whose blue exceeds its red by more than 30. If
				// none is found, the default Color has alpha 0 and the assert fails.
				Color watermark = Enumerable.Range(0, png.Width).Select(x => png.GetPixel(x, 40)).FirstOrDefault(c => c.B > c.R + 30);
				Assert.NotEqual(0, watermark.A);
			}
		}

		[Fact]
		public void ATemplateListsTheUseCasesThroughTheDirectiveProcessorThePackageRegisters()
		{
			string model = CopyShop(), template = Path.Combine(Path.GetDirectoryName(model), "list.tt");
			File.WriteAllText(template, "<#@ template inherits=\"Microsoft.VisualStudio.TextTemplating.Modeling.ModelingTextTransformation\" hostspecific=\"true\" #>\n"
				+ "<#@ DorbevoUseCaseDiagram processor=\"DorbevoUseCaseDiagramDirectiveProcessor\" requires=\"FileName='Shop.tauc'\" #>\n"
				+ "<# foreach (var e in this.UseCaseModel.UseCaseElements) if (e is UseCase) { #><#= e.Name #>;<# } #>");
			// This Host opens no model; the template's requires clause is what loads Shop.tauc.
			Host host = new Host(new StringWriter());

			string output = Run(host, "transform " + template);

			Assert.Contains("wrote ", output);
			// Only UseCase elements are printed, each followed by ";", in the model's element
			// order: Order, Pay, UseCoupon.
			Assert.Equal("Order;Pay;UseCoupon;", File.ReadAllText(Path.ChangeExtension(template, ".txt")).Trim());
		}

		/// <summary>
		/// A loaded model whose stored stereotype list is empty: defining a property on an actor or a use case goes on to
		/// make a stereotype for its type, whose constructor reads its name from the hidden string table.
		/// </summary>
		[Fact]
		public void DefiningAPropertyWhenTheLoadedModelListsNoStereotypesMakesOneAndStopsAtTheHiddenStringTable()
		{
			ModelingDocData docData = (ModelingDocData)Open(CopyShop()).DocData;
			dorbevo.Modelling.UseCases.UseCaseModel model = (dorbevo.Modelling.UseCases.UseCaseModel)docData.RootElement;
			dorbevo.Modelling.UseCases.Actor actor = model.UseCaseElements.OfType<dorbevo.Modelling.UseCases.Actor>().First(a => a.Name == "Customer");
			dorbevo.Modelling.UseCases.UseCase useCase = model.UseCaseElements.OfType<dorbevo.Modelling.UseCases.UseCase>().First(u => u.Name == "Order");
			// The sample's stored stereotype list has to be empty for defining a property to go on
			// and make a stereotype.
			Assert.Empty(model.DefinedStereoTypes);

			// The transaction is never committed, so disposing it rolls back anything the failed
			// calls changed.
			using (Microsoft.VisualStudio.Modeling.Transaction t = docData.Store.TransactionManager.BeginTransaction("Define"))
			{
				NotSupportedException onActor = Assert.Throws<NotSupportedException>(() => actor.EnsureExtensiblePropertyDefined("Priority", typeof(int), 3));
				NotSupportedException onUseCase = Assert.Throws<NotSupportedException>(() => useCase.EnsureExtensiblePropertyDefined("Priority", typeof(int), 3));

				Assert.Equal("The string table is not part of the project.", onActor.Message);
				Assert.Equal("The string table is not part of the project.", onUseCase.Message);
			}
		}

		[Fact]
		public void ExtensiblePropertyValuesOfTheLinksComeBackAfterSavingAndReopening()
		{
			string file = CopyShop();
			Host host = Open(file);
			Store store = ((ModelingDocData)host.DocData).Store;
			((IExtensiblePropertiesObject)store.ElementDirectory.FindElements<Association>().Single()).SetValue(null, "Role", "buyer");
			((IExtensiblePropertiesObject)store.ElementDirectory.FindElements<Include>().Single()).SetValue(null, "Step", "always");
			((IExtensiblePropertiesObject)store.ElementDirectory.FindElements<Extend>().Single()).SetValue(null, "Condition", "coupon");
			((IExtensiblePropertiesObject)store.ElementDirectory.FindElements<Generalization>().Single()).SetValue(null, "Reason", "staff");
			// Single on each link kind relies on Shop holding exactly one Association, Include,
			// Extend and Generalization.
			Run(host, "save");
			// The same file as a tool that writes no whitespace between tags would leave it.
			File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), @">\s+<", "><"));

			// The regex removes the whitespace between every ">" and the next "<", so the reopened
			// file exercises reading compact XML.
			Store reopened = ((ModelingDocData)Open(file).DocData).Store;

			Association association = reopened.ElementDirectory.FindElements<Association>().Single();
			Include include = reopened.ElementDirectory.FindElements<Include>().Single();
			Extend extend = reopened.ElementDirectory.FindElements<Extend>().Single();
			Generalization generalization = reopened.ElementDirectory.FindElements<Generalization>().Single();
			// Each check pairs the property value with the names of both ends. The ?. operator
			// turns a missing end into null, so a lost end fails the comparison instead of
			// throwing.
			Assert.Equal(new object[] { "buyer", "Customer", "Order" }, new object[] { association.GetExtensiblePropertyValue("Role"), association.AssociationFrom?.Name, association.AssociationTo?.Name });
			Assert.Equal(new object[] { "always", "Order", "Pay" }, new object[] { include.GetExtensiblePropertyValue("Step"), include.Including?.Name, include.Included?.Name });
			Assert.Equal(new object[] { "coupon", "UseCoupon", "Pay" }, new object[] { extend.GetExtensiblePropertyValue("Condition"), extend.Extending?.Name, extend.Extended?.Name });
			Assert.Equal(new object[] { "staff", "Clerk", "Customer" }, new object[] { generalization.GetExtensiblePropertyValue("Reason"), generalization.Subtype?.Name, generalization.SuperType?.Name });
		}
	}
}
