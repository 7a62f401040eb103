/*
 * Runs DevEnv's Host in-process on T4 templates. Opening a .tt file makes the Host print each MEF
 * export it asks, followed by an indented "stops:" line, and the transform command writes a .txt
 * output beside the template.
 */
using System;
using System.IO;
using System.Linq;
using DevEnv;
using Xunit;

namespace dorbevo.Tests.T4Editor
{
	/// <summary>Opening a template in DevEnv, which hands the editor's MEF exports a text buffer as the IDE does.</summary>
	public class DevEnvT4Tests
	{
		[Fact]
		public void OpeningATemplateAsksEachExportAndStopsAtTheStringTable()
		{
			string file = Path.Combine(Path.GetTempPath(), "t4-" + Guid.NewGuid().ToString("N") + ".tt");
			File.WriteAllText(file, "<#@ template language=\"C#\" #>\nHello <#= 1 + 1 #>\n");
			StringWriter output = new StringWriter();

			new Host(output).Open(file);

			string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			// Output alternates between provider line and result line, so even indices hold
			// provider names and odd indices hold their results. Each of the four named providers
			// has to appear among those printed.
			string[] providers = lines.Where((l, i) => i % 2 == 0).ToArray();
			Assert.Subset(providers.ToHashSet(), new[] { "T4TaggerProvider", "T4ClassifierProvider", "ErrorTaggerProvider", "OutliningTaggerProvider" }
				.Select(p => "T4Editor." + p + ":").ToHashSet());
			Assert.All(lines.Where((l, i) => i % 2 == 1), l => Assert.Equal("  stops: The string table is not part of the project.", l));
		}

		// The engine asks the package's QualeNo processor about the directive before it initialises it.
		[Fact]
		public void TransformRunsATemplateWithTheDorbevoDirective()
		{
			string template = Path.Combine(Path.GetTempPath(), "t4-" + Guid.NewGuid().ToString("N") + ".tt");
			File.WriteAllText(template, "<#@ dorbevo processor=\"QualeNo\" #>\nHello <#= 6 * 7 #>");
			StringWriter output = new StringWriter();

			new Host(output).Execute("transform " + template);

			// The directive line is consumed and 6 * 7 is evaluated, which leaves "Hello 42" with
			// no trailing newline.
			Assert.Equal("wrote " + Path.ChangeExtension(template, ".txt"), output.ToString().Trim());
			Assert.Equal("Hello 42", File.ReadAllText(Path.ChangeExtension(template, ".txt")));
		}
	}
}
