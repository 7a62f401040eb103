/*
 * Drives the State Diagrams designer through DevEnv's Host, either in-process or as a DevEnv.exe
 * child process under xvfb-run. It then checks what reaches the listing, the saved model and
 * .diagram files, validation errors and template output. NewFile gives each test its own temp
 * folder so saved files never clash. Open makes a Host that writes into a StringWriter, and Run
 * reads back only what its commands appended. Build and SaveANote change the model directly inside
 * a Store transaction, which has to be committed before list or save sees the elements. Reopening
 * always goes through a fresh Host on the same path.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using DevEnv;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using dorbevo.Modelling.StateDiagrams;
using Xunit;

namespace dorbevo.Tests.StateDiagrams
{
	/// <summary>The State Diagrams designer's jobs, run as DevEnv runs them: package, editor factory, doc data, doc view, command set.</summary>
	public class StateDiagramsJobsTests
	{
		/// <summary>
		/// Returns a path inside a new GUID-named folder, so the .diagram file saved beside the
		/// model, and any template or image put in the same folder, belong to this test alone. The
		/// model file itself is not created here.
		/// </summary>
		private static string NewFile(string name = "door.tastate")
		{
			string folder = Path.Combine(Path.GetTempPath(), "sd-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, name);
		}

		private static Host Open(string file)
		{
			// Out must stay a StringWriter, because Run casts it back to read what was written.
			Host host = new Host(new StringWriter());
			host.Open(file);
			return host;
		}

		private static string Run(Host host, params string[] commands)
		{
			// The writer's current length marks where this call's output begins, so output from
			// Open or earlier commands is cut off. Carriage returns are dropped so assertions can
			// split and match on \n alone.
			StringWriter output = (StringWriter)host.Out;
			int start = output.GetStringBuilder().Length;
			foreach (string command in commands)
				host.Execute(command);
			return output.ToString().Substring(start).Replace("\r", "");
		}

		private static string[] Errors(Host host)
		{
			// ValidationController is read by reflection off the doc data's runtime type. If that
			// type has no public property of that name, GetProperty returns null and the call
			// throws.
			VsValidationController controller = (VsValidationController)host.DocData.GetType().GetProperty("ValidationController").GetValue(host.DocData);
			// Only descriptions are returned, in the controller's order, with duplicates kept.
			return controller.ErrorMessages.Select(m => m.Description).ToArray();
		}

		/// <summary>
		/// What the user drops and connects on the diagram; the toolbox items themselves come from the hidden string table.
		/// </summary>
		private static void Build(Host host, params string[] states)
		{
			ModelingDocData docData = (ModelingDocData)host.DocData;
			Store store = docData.Store;
			StateGraph graph = (StateGraph)docData.RootElement;
			// Every element and link is made in this one transaction, and none of it is visible to
			// list or save until Commit.
			using (Transaction t = store.TransactionManager.BeginTransaction("Drop"))
			{
				// Each state is linked to the one before it, so Closed, Opening, Open gives the
				// flows Closed -> Opening and Opening -> Open. With no states passed, previous is
				// still null when it is connected to the join.
				FlowElement previous = null;
				foreach (string name in states)
				{
					State state = new State(store) { Name = name };
					graph.FlowElements.Add(state);
					if (previous != null)
						FlowBuilder.Connect(previous, state);
					previous = state;
				}
				Synchronization sync = new Synchronization(store) { Name = "Join" };
				EndPoint end = new EndPoint(store) { Name = "Off" };
				Comment comment = new Comment(store) { Text = "Doors close by themselves." };
				graph.FlowElements.Add(sync);
				graph.FlowElements.Add(end);
				graph.Comments.Add(comment);
				FlowBuilder.Connect(previous, sync);
				FlowBuilder.Connect(sync, end);
				// The comment is tied to the first flow element, which is the first state passed
				// in, because the states are added before the join and the end point.
				CommentReferencesSubjectsBuilder.Connect(comment, graph.FlowElements.First());
				t.Commit();
			}
		}

		/// <summary>A diagram holding only a comment, the one kind of diagram that reads back without the hidden string table.</summary>
		private static void SaveANote(Host host)
		{
			ModelingDocData docData = (ModelingDocData)host.DocData;
			using (Transaction t = docData.Store.TransactionManager.BeginTransaction("Drop"))
			{
				((StateGraph)docData.RootElement).Comments.Add(new Comment(docData.Store) { Text = "Doors close by themselves." });
				t.Commit();
			}
			// Saving writes the model and its .diagram file, so a later Host can open the path.
			Run(host, "save");
		}

		[Fact]
		public void AddingFromTheToolboxStopsAtTheHiddenStringTable()
		{
			Host host = Open(NewFile());

			// The failure comes from a static initialiser, so TypeName names the type whose
			// initialiser threw, not the toolbox item that was added.
			TypeInitializationException stop = Assert.Throws<TypeInitializationException>(() => host.Execute("add dorbevo.Modelling.StateDiagrams.DslPackage.TaskToolboxItem"));

			Assert.Equal("dorbevo.Modelling.StateDiagrams.StringTable", stop.TypeName);
		}

		[Fact]
		public void ABuiltDiagramIsListedAndSavedWithItsDiagramFile()
		{
			string file = NewFile();
			Host host = Open(file);
			Build(host, "Closed", "Opening", "Open");

			// list prints the model tree and then one shape or connector line per diagram element;
			// save then prints "saved" followed by the path.
			string output = Run(host, "list", "save");

			// Two of the four flows are checked: Closed -> Opening from the state chain and Join
			// -> Off from Build's tail.
			foreach (string line in new[] { "  State Opening", "shape StateShape Closed", "shape StateShape Open", "shape SyncBarShape Join", "shape EndShape Off",
				"connector FlowConnector Closed -> Opening", "connector FlowConnector Join -> Off", "saved " + file })
				Assert.Contains(line, output);
			string model = File.ReadAllText(file), diagram = File.ReadAllText(file + ".diagram");
			Assert.Contains("name=\"Opening\"", model);
			Assert.Contains("Text=\"Doors close by themselves.\"", model);
			// Splitting on the tag gives one more piece than there are occurrences, so the three
			// state shapes (Closed, Opening, Open) give 4 pieces, minus 1.
			Assert.Equal(3, diagram.Split(new[] { "<stateShape " }, StringSplitOptions.None).Length - 1);
		}

		[Fact]
		public void ReopeningASavedDiagramStopsAtTheHiddenStringTable()
		{
			string file = NewFile();
			Host host = Open(file);
			Build(host, "Closed");
			Run(host, "save");

			// ThrowsAny allows a wrapped failure, and GetBaseException unwraps to the innermost
			// exception, whose message is the one checked.
			Exception stop = Assert.ThrowsAny<Exception>(() => Open(file));

			Assert.Equal("The string table is not part of the project.", stop.GetBaseException().Message);
		}

		[Fact]
		public void ASavedCommentKeepsItsIdAndItsShapeNamesIt()
		{
			string file = NewFile();
			Host host = Open(file);
			ModelingDocData docData = (ModelingDocData)host.DocData;
			Comment comment;
			using (Transaction t = docData.Store.TransactionManager.BeginTransaction("Drop"))
			{
				((StateGraph)docData.RootElement).Comments.Add(comment = new Comment(docData.Store) { Text = "Doors close by themselves." });
				t.Commit();
			}
			// A diagram holding only the comment has one shape line, so Single fails if list
			// prints none or more than one.
			string shapes = Run(host, "save", "list").Split('\n').Single(l => l.StartsWith("shape "));

			Host reopened = Open(file);

			// The element id has to survive save and reopen, and the reopened listing has to show
			// the same shape line.
			Assert.Equal(comment.Id, ((StateGraph)((ModelingDocData)reopened.DocData).RootElement).Comments.Single().Id);
			Assert.Equal(shapes, Run(reopened, "list").Split('\n').Single(l => l.StartsWith("shape ")));
		}

		[Fact]
		public void AStereotypePropertyAndItsTypedValueComeBackWhenASavedDiagramIsReopened()
		{
			string file = NewFile();
			Host host = Open(file);
			ModelingDocData docData = (ModelingDocData)host.DocData;
			using (Transaction t = docData.Store.TransactionManager.BeginTransaction("Drop"))
			{
				Comment comment = new Comment(docData.Store) { Text = "Doors close by themselves." };
				((StateGraph)docData.RootElement).Comments.Add(comment);
				// Seconds is defined as an int with default 5 and then set from the string "30".
				// The reopen check expects the int 30, so the value comes back as its defined
				// type.
				comment.EnsureExtensiblePropertyDefined("Seconds", typeof(int), 5);
				((IExtensiblePropertiesObject)comment).SetValue(comment, "Seconds", "30");
				t.Commit();
			}
			Run(host, "save");

			Comment reopened = ((StateGraph)((ModelingDocData)Open(file).DocData).RootElement).Comments.Single();

			Assert.Equal(30, reopened.GetExtensiblePropertyValue("Seconds"));
		}

		[Fact]
		public void ACommentPropertyIsDefinedAndKeptWhenTheGraphListsNoStereotypeForComments()
		{
			string file = NewFile();
			Host host = Open(file);
			ModelingDocData docData = (ModelingDocData)host.DocData;
			StateGraph graph = (StateGraph)docData.RootElement;
			// The graph's stereotype list is replaced by an empty one before the transaction, so
			// the comment has no listed stereotype. Defining Seconds must still return true and
			// keep the default 5, both in memory and after reopening.
			graph.DefinedStereoTypesAsList = new System.Collections.Generic.List<StereoType>();
			Comment comment;
			bool defined;
			using (Transaction t = docData.Store.TransactionManager.BeginTransaction("Drop"))
			{
				graph.Comments.Add(comment = new Comment(docData.Store) { Text = "Doors close by themselves." });
				defined = comment.EnsureExtensiblePropertyDefined("Seconds", typeof(int), 5);
				t.Commit();
			}
			Run(host, "save");

			Comment reopened = ((StateGraph)((ModelingDocData)Open(file).DocData).RootElement).Comments.Single();

			Assert.True(defined);
			Assert.Equal(5, comment.GetExtensiblePropertyValue("Seconds"));
			Assert.Equal(5, reopened.GetExtensiblePropertyValue("Seconds"));
		}

		[Fact]
		public void ValidateAllReportsStatesSharingANameAndNothingOnACleanModel()
		{
			// Two separate files keep the models in separate Stores; the second one builds two
			// states that are both named Closed.
			Host clean = Open(NewFile()), twice = Open(NewFile());
			Build(clean, "Closed", "Open");
			Build(twice, "Closed", "Closed");

			Run(clean, "run Validate All");
			Run(twice, "run Validate All");

			Assert.Empty(Errors(clean));
			// Distinct is applied because the same duplicate-name message may be reported more
			// than once; only its text is pinned.
			Assert.Equal(new[] { "The name Closed is used by more than one element: Closed and Closed." }, Errors(twice).Distinct());
		}

		[Fact]
		public void ATemplateReadsTheSavedGraphThroughTheDirectiveProcessorThePackageRegisters()
		{
			string file = NewFile();
			Host host = Open(file);
			SaveANote(host);
			// The template is written into the model's folder, and its requires clause names the
			// model by file name only.
			string template = Path.Combine(Path.GetDirectoryName(file), "notes.tt");
			File.WriteAllText(template, "<#@ template inherits=\"Microsoft.VisualStudio.TextTemplating.Modeling.ModelingTextTransformation\" hostspecific=\"true\" #>\n"
				+ "<#@ DorbevoStateDiagram processor=\"DorbevoStateDiagramDirectiveProcessor\" requires=\"FileName='door.tastate'\" #>\n"
				+ "<# foreach (var c in this.StateGraph.Comments) { #><#= c.Text #>;<# } #>");

			// transform writes its result beside the template with a .txt extension and prints
			// "wrote" followed by that path.
			string output = Run(host, "transform " + template);

			Assert.Contains("wrote ", output);
			// Each comment's text is followed by ";", so the single note gives "Doors close by
			// themselves.;".
			Assert.Equal("Doors close by themselves.;", File.ReadAllText(Path.ChangeExtension(template, ".txt")).Trim());
		}

		private static string DevEnv(string model, params string[] commands)
		{
			// Runs DevEnv.exe from the test output folder under mono, inside a virtual X display
			// from xvfb-run -a, with the model path as its argument. Commands go to its standard
			// input one per line.
			ProcessStartInfo start = new ProcessStartInfo("xvfb-run", "-a mono \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DevEnv.exe") + "\" \"" + model + "\"")
			{
				UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
			};
			using (Process devenv = Process.Start(start))
			{
				foreach (string command in commands)
					devenv.StandardInput.WriteLine(command);
				// Closing standard input ends the command stream. Output is read to the end before
				// waiting, so the child cannot block on a full pipe.
				devenv.StandardInput.Close();
				string output = devenv.StandardOutput.ReadToEnd();
				// Waits up to 120000 ms, two minutes, and fails the test if the process is still
				// running.
				Assert.True(devenv.WaitForExit(120000));
				return output;
			}
		}

		[Fact]
		public void LayoutShowsItsMessageAndLeavesTheShapesBecauseThereIsNoLicence()
		{
			string model = NewFile();
			// The model is saved in-process first; the Host that saved it is not kept.
			SaveANote(Open(model));

			string[] lines = DevEnv(model, "list", "run Layout", "list").Replace("\r", "").Split('\n');

			// The message box line splits the output in two: shape lines before it come from the
			// first list and those after it from the second, and both sets must match line for
			// line.
			int message = Array.FindIndex(lines, l => l.StartsWith("message box: "));
			// message > 0 also requires that at least one line comes before the message box.
			Assert.True(message > 0);
			string[] before = lines.Take(message).Where(l => l.StartsWith("shape")).ToArray();
			Assert.NotEmpty(before);
			Assert.Equal(before, lines.Skip(message + 1).Where(l => l.StartsWith("shape")).ToArray());
		}

		[Fact]
		public void ExportImageWritesAWatermarkedPngBecauseThereIsNoLicence()
		{
			string model = NewFile(), image = Path.Combine(Path.GetDirectoryName(model), "door.png");
			Host host = Open(model);
			SaveANote(host);

			// "answer" supplies the path that the save dialog returns when Export Image asks for
			// one.
			DevEnv(model, "answer " + image, "run Export Image");

			using (Bitmap png = new Bitmap(image))
			{
				// Scans row 40 from left to right for the first pixel whose blue exceeds its red
				// by more than 30. FirstOrDefault yields a Color with alpha 0 when none is found,
				// which the assert rejects.
				Color watermark = Enumerable.Range(0, png.Width).Select(x => png.GetPixel(x, 40)).FirstOrDefault(c => c.B > c.R + 30);
				Assert.NotEqual(0, watermark.A);
			}
		}
	}
}
