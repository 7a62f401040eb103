using System;
using System.IO;
using DevEnv;
using Xunit;

namespace dorbevo.Tests.T4Editor
{
	/// <summary>A designer's directive processor given the Validation and provides arguments, through DevEnv's transform.</summary>
	public class DesignerDirectiveTests
	{
		[Fact]
		public void ATemplateWithValidationReportsTheModelsErrorsUnderTheNameItProvides()
		{
			string folder = Path.Combine(Path.GetTempPath(), "uc-" + Guid.NewGuid().ToString("N")), template = Path.Combine(folder, "check.tt");
			Directory.CreateDirectory(folder);
			// Replace changes every Actor whose last child is an Association, adding a
			// Generalization to Clerk; the expected error reports this as a loop through Customer.
			// The search text assumes "\n" line endings and this indentation; otherwise nothing is
			// replaced and no error is reported.
			File.WriteAllText(Path.Combine(folder, "Shop.tauc"), File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "UseCases", "Shop.tauc"))
				.Replace("</Association>\n    </Actor>", "</Association>\n      <Generalization><generalization><ActorMoniker Actor=\"::Shop::Clerk\" /></generalization></Generalization>\n    </Actor>"));
			File.WriteAllText(template, "<#@ template inherits=\"Microsoft.VisualStudio.TextTemplating.Modeling.ModelingTextTransformation\" hostspecific=\"true\" #>\n"
				+ "<#@ DorbevoUseCaseDiagram processor=\"DorbevoUseCaseDiagramDirectiveProcessor\" requires=\"FileName='Shop.tauc';Validation='Menu'\" provides=\"UseCaseModel=Shop\" #>\n"
				+ "<#= this.Shop.Name #>");
			StringWriter output = new StringWriter();

			new Host(output).Execute("transform " + template);

			// The error is reported against the template path at (0,0).
			Assert.Equal(template + "(0,0) : error UC006Loop: There is a Generalization loop through Customer.", output.ToString().Trim());
		}
	}
}
