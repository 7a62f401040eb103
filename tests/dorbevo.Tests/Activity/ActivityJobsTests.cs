/*
 * Drives the Activity designer through a DevEnv Host fed text commands, as a user at its prompt
 * would. Each test builds a fixed diagram from toolbox items in a fresh temporary folder, then
 * checks the listing, save and reopen, extensible property values, validation, layout, image
 * export, text template transformation or refused connections. Host output goes to a StringWriter,
 * and Run returns only what its commands added, so one host can be queried several times. Direct
 * store changes go through a committed transaction, and reopening a saved file always uses a new
 * Host.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using DevEnv;
using dorbevo.Modelling.ActivityDiagram;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;
using Xunit;

namespace dorbevo.Tests.Activity
{
	/// <summary>The Activity designer's jobs, run as DevEnv runs them: package, editor factory, doc data, command set.</summary>
	public class ActivityJobsTests
	{
		/// <summary>
		/// Prefix of the toolbox item names, so "Task" plus "ToolboxItem" becomes
		/// dorbevo.Modelling.ActivityDiagram.TaskToolboxItem.
		/// </summary>
		private const string Item = "dorbevo.Modelling.ActivityDiagram.";

		private static string NewFile(string name)
		{
			// A new folder per call keeps tests from sharing a model, its .diagram file or a
			// template output.
			string folder = Path.Combine(Path.GetTempPath(), "act-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, name);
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
			// Remembering the length before the commands lets the result hold only their output;
			// carriage returns are dropped so listings split on \n alone.
			int start = output.GetStringBuilder().Length;
			foreach (string command in commands)
				host.Execute(command);
			return output.ToString().Substring(start).Replace("\r", "");
		}

		/// <summary>A swimlane with start, two tasks, a branch, an object in state, a synchronization and an end, joined by
		/// flows, and a comment on the first task.</summary>
		private static Host Build(string file)
		{
			// The later connect commands and the tests refer to elements by the names they get
			// here, Task1 and Task2 for the two tasks added in turn, so changing the order or
			// count of tools changes those names.
			Host host = Open(file);
			Run(host, "add " + Item + "ActorToolboxItem", "add " + Item + "CommentToolboxItem");
			foreach (string tool in new[] { "StartPoint", "Task", "Task", "MergeBranch", "ObjectInState", "Synchronization", "EndPoint" })
				Run(host, "add " + Item + tool + "ToolboxItem on Actor1");
			Run(host, "connect " + Item + "FlowToolboxItem StartPoint1 Task1", "connect " + Item + "FlowToolboxItem Task1 MergeBranch1",
				"connect " + Item + "FlowToolboxItem MergeBranch1 Task2", "connect " + Item + "FlowToolboxItem MergeBranch1 Synchronization1",
				"connect " + Item + "FlowToolboxItem Task2 Synchronization1", "connect " + Item + "FlowToolboxItem Synchronization1 EndPoint1",
				"connect " + Item + "FlowToolboxItem Task1 ObjectInState1", "connect " + Item + "CommentSubjectsToolboxItem Comment1 Task1");
			return host;
		}

		private static string[] Sorted(string listing)
		{
			// Trimmed, non-empty lines in ordinal order, so two listings compare equal whatever
			// order the elements come out in.
			return listing.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).OrderBy(l => l, StringComparer.Ordinal).ToArray();
		}

		private static string[] Errors(Host host)
		{
			// ValidationController is read by reflection from the doc data's runtime type; if that
			// type has no such public property, GetProperty gives null and the test fails with a
			// null reference.
			VsValidationController controller = (VsValidationController)host.DocData.GetType().GetProperty("ValidationController").GetValue(host.DocData);
			return controller.ErrorMessages.Select(m => m.Code + " " + m.Description).ToArray();
		}

		[Fact]
		public void AnActivityDiagramBuiltFromTheToolboxIsListed()
		{
			string listing = Run(Build(NewFile("new.taact")), "list");

			foreach (string connector in new[] { "FlowConnector StartPoint1 -> Task1", "FlowConnector Task1 -> MergeBranch1", "FlowConnector MergeBranch1 -> Task2",
				"FlowConnector MergeBranch1 -> Synchronization1", "FlowConnector Task2 -> Synchronization1", "FlowConnector Synchronization1 -> EndPoint1",
				"ObjectFlowConnector Task1 -> ObjectInState1", "CommentConnector Comment1 -> Task1" })
				Assert.Contains("connector " + connector, listing);
			foreach (string shape in new[] { "ActorSwimLane Actor1", "StartShape StartPoint1", "TaskShape Task2", "MergeBranchShape MergeBranch1", "ObjectShape ObjectInState1",
				"SyncBarShape Synchronization1", "EndShape EndPoint1", "CommentBoxShape Comment1" })
				Assert.Contains("shape " + shape + " at", listing);
		}

		[Fact]
		public void ASavedDiagramReopensWithTheSameListing()
		{
			string file = NewFile("saved.taact");
			Host host = Build(file);
			string before = Run(host, "save", "list");

			string after = Run(Open(file), "list");

			// The save command's own "saved ..." line comes before the listing, so it is checked
			// here and then left out before comparing with the reopened file's listing.
			Assert.StartsWith("saved ", before);
			Assert.Equal(Sorted(before).Where(l => !l.StartsWith("saved ")), Sorted(after));
		}

		[Fact]
		public void ExtensiblePropertyValuesOfTheGraphAnActorAndATaskComeBackWhenASavedDiagramIsReopened()
		{
			string file = NewFile("values.taact");
			Host host = Build(file);
			Store store = ((ModelingDocData)host.DocData).Store;
			using (Transaction t = store.TransactionManager.BeginTransaction("Values"))
			{
				FlowGraph graph = store.ElementDirectory.FindElements<FlowGraph>().Single();
				Actor actor = store.ElementDirectory.FindElements<Actor>().Single(a => a.Name == "Actor1");
				Task task = store.ElementDirectory.FindElements<Task>().Single(e => e.Name == "Task1");
				// Cost gets a definition with default 0 on the graph and the actor before its
				// value is set, while Owner is set on the task with no definition, so both kinds
				// of value must survive the reopen.
				graph.EnsureExtensiblePropertyDefined("Cost", typeof(int), 0);
				actor.EnsureExtensiblePropertyDefined("Cost", typeof(int), 0);
				((IExtensiblePropertiesObject)graph).SetValue(graph, "Cost", 7);
				((IExtensiblePropertiesObject)actor).SetValue(actor, "Cost", 5);
				((IExtensiblePropertiesObject)task).SetValue(task, "Owner", "Ann");
				t.Commit();
			}
			Run(host, "save");

			// A second Host loads the saved file into a new store, so the values must come from
			// the file and not from memory.
			Store reopened = ((ModelingDocData)Open(file).DocData).Store;

			Assert.Equal(7, reopened.ElementDirectory.FindElements<FlowGraph>().Single().GetExtensiblePropertyValue("Cost"));
			Assert.Equal(5, reopened.ElementDirectory.FindElements<Actor>().Single(a => a.Name == "Actor1").GetExtensiblePropertyValue("Cost"));
			Assert.Equal("Ann", reopened.ElementDirectory.FindElements<Task>().Single(e => e.Name == "Task1").GetExtensiblePropertyValue("Owner"));
		}

		[Fact]
		public void APropertyIsDefinedForElementsWhoseTypeTheGraphHasNoStereotypeForAndComesBackWhenReopened()
		{
			string file = NewFile("nostereotypes.taact");
			Host host = Build(file);
			Store store = ((ModelingDocData)host.DocData).Store;
			using (Transaction t = store.TransactionManager.BeginTransaction("Define"))
			{
				// Emptying the graph's stereotype list leaves no stereotype for these element
				// types; EnsureExtensiblePropertyDefined must still return true for each one with
				// default 3, and the reopened model must keep that 3.
				store.ElementDirectory.FindElements<FlowGraph>().Single().DefinedStereoTypesAsList = new System.Collections.Generic.List<StereoType>();
				Assert.True(store.ElementDirectory.FindElements<Comment>().Single().EnsureExtensiblePropertyDefined("Cost", typeof(int), 3));
				Assert.True(store.ElementDirectory.FindElements<EndPoint>().Single().EnsureExtensiblePropertyDefined("Cost", typeof(int), 3));
				Assert.True(store.ElementDirectory.FindElements<Flow>().First().EnsureExtensiblePropertyDefined("Cost", typeof(int), 3));
				Assert.True(store.ElementDirectory.FindElements<StartPoint>().Single().EnsureExtensiblePropertyDefined("Cost", typeof(int), 3));
				t.Commit();
			}
			Run(host, "save");

			Store reopened = ((ModelingDocData)Open(file).DocData).Store;

			Assert.Equal(3, reopened.ElementDirectory.FindElements<Comment>().Single().GetExtensiblePropertyValue("Cost"));
			Assert.Equal(3, reopened.ElementDirectory.FindElements<EndPoint>().Single().GetExtensiblePropertyValue("Cost"));
			Assert.Equal(3, reopened.ElementDirectory.FindElements<Flow>().First().GetExtensiblePropertyValue("Cost"));
			Assert.Equal(3, reopened.ElementDirectory.FindElements<StartPoint>().Single().GetExtensiblePropertyValue("Cost"));
		}

		[Fact]
		public void ValidateAllReportsTwoTasksOfOneNameInALaneAndNothingOnACleanModel()
		{
			Host host = Build(NewFile("valid.taact"));
			Run(host, "run Validate All");
			string[] clean = Errors(host);
			Store store = ((ModelingDocData)host.DocData).Store;
			using (Transaction t = store.TransactionManager.BeginTransaction("Rename"))
			{
				// Renaming Task2 to Task1 puts two tasks of one name in Actor1, so the second run
				// must report exactly one AmbiguousMonikerError, while the first run, on the model
				// as built, must report none.
				store.ElementDirectory.FindElements<Task>().Single(e => e.Name == "Task2").Name = "Task1";
				t.Commit();
			}

			Run(host, "run Validate All");

			Assert.Empty(clean);
			string error = Assert.Single(Errors(host));
			Assert.Matches("^AmbiguousMonikerError The moniker .*Actor1.Task1 refers to both Task1 and Task1.$", error);
		}

		[Fact]
		public void LayoutMovesTheShapes()
		{
			Host host = Build(NewFile("layout.taact"));
			string before = Run(host, "list");

			string after = Run(host, "run Layout", "list");

			Assert.NotEqual(before, after);
			// Layout must change positions only: the listing differs but keeps the same number of
			// lines.
			Assert.Equal(before.Split('\n').Length, after.Split('\n').Length);
		}

		[Fact]
		public void ExportImageWritesAWatermarkedPngBecauseTheDesignerIsNotLicensed()
		{
			string model = NewFile("export.taact"), image = Path.Combine(Path.GetDirectoryName(model), "export.png");
			Run(Build(model), "save");
			// Export runs in a separate DevEnv.exe under mono with a virtual X display from
			// xvfb-run. Commands come on standard input, with answer supplying the image path
			// before Export Image runs. Output is read to the end so the child does not block on a
			// full pipe, and the wait is capped at 120000 ms, two minutes.
			ProcessStartInfo start = new ProcessStartInfo("xvfb-run", "-a mono \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DevEnv.exe") + "\" \"" + model + "\"")
			{
				UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
			};
			using (Process devenv = Process.Start(start))
			{
				devenv.StandardInput.WriteLine("answer " + image);
				devenv.StandardInput.WriteLine("run Export Image");
				devenv.StandardInput.Close();
				devenv.StandardOutput.ReadToEnd();
				Assert.True(devenv.WaitForExit(120000));
			}

			using (Bitmap png = new Bitmap(image))
			{
				// Scans row 40 for the first pixel whose blue exceeds red by more than 30.
				// FirstOrDefault gives a default Color with alpha 0 when none is found, so a
				// non-zero alpha means such a bluish pixel was found.
				Color watermark = Enumerable.Range(0, png.Width).Select(x => png.GetPixel(x, 40)).FirstOrDefault(c => c.B > c.R + 30);
				Assert.NotEqual(0, watermark.A);
			}
		}

		[Fact]
		public void ATemplateListsTheFlowElementsThroughTheDirectiveProcessorThePackageRegisters()
		{
			string model = NewFile("flow.taact"), template = Path.Combine(Path.GetDirectoryName(model), "list.tt");
			Run(Build(model), "save");
			// The template names the model by file name only, which works because both files sit
			// in one folder; its loop writes Actor.Element; for each element of each actor.
			File.WriteAllText(template, "<#@ DorbevoActivityDiagram processor=\"DorbevoActivityDiagramDirectiveProcessor\" requires=\"FileName='flow.taact'\" #>\n"
				+ "<# foreach (var a in this.FlowGraph.Actors) foreach (var e in a.FlowElements) { #><#= a.Name #>.<#= e.Name #>;<# } #>");

			// A fresh Host with no document open runs the transform, so the model is read only
			// from the saved file; the result goes to list.txt beside the template.
			string output = Run(new Host(new StringWriter()), "transform " + template);

			Assert.Contains("wrote ", output);
			// The expected order is the order in which Build added the elements to Actor1.
			Assert.Equal("Actor1.StartPoint1;Actor1.Task1;Actor1.Task2;Actor1.MergeBranch1;Actor1.ObjectInState1;Actor1.Synchronization1;Actor1.EndPoint1;",
				File.ReadAllText(Path.ChangeExtension(template, ".txt")).Trim());
		}

		[Theory]
		[InlineData("FlowToolboxItem Task1 StartPoint1")]
		[InlineData("FlowToolboxItem EndPoint1 Task1")]
		[InlineData("FlowToolboxItem StartPoint1 Task1")]
		[InlineData("FlowToolboxItem ObjectInState1 EndPoint1")]
		[InlineData("CommentSubjectsToolboxItem Task1 Comment1")]
		[InlineData("CommentSubjectsToolboxItem Comment1 Task1")]
		public void TheConnectionToolsRefuseWhatTheFlowRulesForbid(string connection)
		{
			// Each case is tried on the full diagram from Build. The cases cover reversed flows, a
			// flow out of the end point, a flow from an object in state to the end, and a comment
			// link from task to comment. They also repeat two links Build already made,
			// StartPoint1 to Task1 and Comment1 to Task1, and every case must be refused.
			Host host = Build(NewFile("rules.taact"));

			string output = Run(host, "connect " + Item + connection);

			Assert.StartsWith("cannot connect", output);
		}
	}
}
