using System;
using System.IO;
using DevEnv;
using Xunit;

namespace dorbevo.Tests.ClassDiagrams
{
	/// <summary>The rules the class diagram jobs rest on: which connections the tools make.</summary>
	[Collection("ClassDiagrams")]
	public class ClassDiagramsRulesTests
	{
		private const string Tool = "dorbevo.Modelling.ClassDiagrams.DslPackage.";

		private static Host Open(string file)
		{
			Host host = new Host(new StringWriter());
			host.Open(file);
			return host;
		}

		private static string NewFile()
		{
			string folder = Path.Combine(Path.GetTempPath(), "cd-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, "rules.tacls");
		}

		private static string Run(Host host, params string[] commands)
		{
			StringWriter output = (StringWriter)host.Out;
			int start = output.GetStringBuilder().Length;
			foreach (string command in commands)
				host.Execute(command);
			return output.ToString().Substring(start).Replace("\r", "");
		}

		/// <summary>
		/// Every case starts from the model built below, which already links ModelClass3 to
		/// ModelClass1 by generalization. "cannot connect" is the reply when the builder refuses.
		/// </summary>
		[Theory]
		[InlineData("Generalization", "ModelInterface1", "ModelClass2", "connector ImplementationConnector ModelInterface1 -> ModelClass2")]
		[InlineData("Generalization", "ModelClass2", "ModelClass1", "cannot connect")]
		[InlineData("Generalization", "ModelClass1", "ModelInterface1", "cannot connect")]
		[InlineData("Association", "ModelClass1", "ModelInterface1", "cannot connect")]
		[InlineData("Association", "ModelClass2", "ModelClass1", "connector AssociationConnector ModelClass2 -> ModelClass1")]
		[InlineData("CommentsReferenceTypes", "Comment", "ModelInterface1", "connector CommentConnector Comment -> ModelInterface1")]
		[InlineData("CommentsReferenceTypes", "ModelClass1", "Comment", "cannot connect")]
		public void ConnectionToolsJoinOnlyTheElementsTheirBuildersAccept(string tool, string source, string target, string expected)
		{
			Host host = Open(NewFile());
			// Three classes are added so that ModelClass3 exists for the generalization every case
			// starts from.
			Run(host, "add " + Tool + "ModelClassToolboxItem", "add " + Tool + "ModelClassToolboxItem", "add " + Tool + "ModelClassToolboxItem",
				"add " + Tool + "ModelInterfaceToolboxItem", "add " + Tool + "CommentToolboxItem", "connect " + Tool + "GeneralizationToolboxItem ModelClass3 ModelClass1");

			// "list" follows the connect, so an accepted link shows up as its connector line.
			string output = Run(host, "connect " + Tool + tool + "ToolboxItem " + source + " " + target, "list");

			Assert.Contains(expected, output);
		}
	}
}
