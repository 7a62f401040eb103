using System;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;

namespace dorbevo.Modelling.ClassDiagrams.DslPackage.ExtensionEnablement
{
	/// <summary>
	/// This class helps to register the command extensions for the DSL
	/// Create Extension registration files during the installation of the VSPackage.
	/// </summary>
	internal abstract class ClassDiagramsCommandExtensionRegistrarBase : CommandExtensionRegistrar
	{
		/// <summary>
		/// Must match the command set GUID in Constants so extension commands join the same set.
		/// </summary>
		private readonly System.Guid commandSetGuid = new System.Guid("d8c77bd6-8cd0-4723-be13-8f7815605a66");
		protected override Guid CommandSetGuid
		{
			get { return commandSetGuid; }
		}

		protected override int CommandExtensionDefaultStartId
		{
			// Extension command ids start at 0x4000, clear of the fixed ids 1, 0x0200 and 0x0300.
			get { return 0x4000; }
		}

		protected override string MetadataFilter
		{
			// Matches DesignerFileExtension, so only extensions declared for this file type are
			// picked up.
			get { return "tacls"; }
		}
	}
}
