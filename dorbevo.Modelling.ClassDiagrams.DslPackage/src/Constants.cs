using System;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;

namespace dorbevo.Modelling.ClassDiagrams.DslPackage
{
	internal static class Constants
	{
		/// <summary>
		/// Extension of the files created by this DSL.
		/// </summary>
		public const string DesignerFileExtension = "tacls";

		/// <summary>
		/// The name and version of the DSL Package.
		/// </summary>
		public const string ProductName = "Fabrikam modelling tools class diagrams";

		public const string CompanyName = "Fabrikam Software Ltd";

		public const string ProductVersion = "1.0.0.0";

		/// <summary>
		/// The Guid of the package.
		/// </summary>
		public const string ClassDiagramsPackageId = "e1e71346-40b9-4c74-af93-18aca228a517";

		/// <summary>
		/// The Guid of the editor factory.
		/// </summary>
		public const string ClassDiagramsEditorFactoryId = "2c76d83e-9cc3-4135-85d0-d66c95737d98";

		/// <summary>
		/// The extension for any diagram created using this DSL.
		/// </summary>
		public const string DefaultDiagramExtension = ".diagram";

		/// <summary>
		/// The guid of the explorer tool. 
		/// </summary>
		public const string ClassDiagramsModelExplorerToolWindowId = "c511dac9-6b01-4c0b-982e-57e611b52e18";

		/// <summary>
		/// The Guid of the command set.
		/// </summary>
		public const string ClassDiagramsCommandSetId = "d8c77bd6-8cd0-4723-be13-8f7815605a66";

		/// <summary>
		/// Export Image Command Id.
		/// </summary>
		public static readonly CommandID ExportImageCommandId = new CommandID(new Guid("d8c77bd6-8cd0-4723-be13-8f7815605a66"), 0x0200);

		/// <summary>
		/// LayoutDiagram Command Id.
		/// </summary>
		public static readonly CommandID LayoutDiagramCommandId = new CommandID(new Guid("d8c77bd6-8cd0-4723-be13-8f7815605a66"), 0x0300);

		/// <summary>
		/// ClassDiagramsDiagramMenu Command Id.
		/// </summary>
		public static readonly CommandID ClassDiagramsDiagramMenu = new CommandID(new Guid("d8c77bd6-8cd0-4723-be13-8f7815605a66"), 0x10000);

		/// <summary>
		/// ClassDiagramsExplorerMenu Command Id.
		/// </summary>
		public static readonly CommandID ClassDiagramsExplorerMenu = new CommandID(new Guid("d8c77bd6-8cd0-4723-be13-8f7815605a66"), 0x10001);

		/// <summary>
		/// Command to open the tool window.
		/// </summary>
		public static readonly CommandID ViewClassDiagramsExplorerCommand = new CommandID(new Guid("d8c77bd6-8cd0-4723-be13-8f7815605a66"), 1);
	}
}
