using System;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Constants defined for activity diagram. It contains some identifiers used in GeneratedCode to interact with services.
	/// </summary>
	internal static class Constants
	{
		public const string DesignerFileExtension = "taact";

		#region Product and company information
		/// <summary>
		/// ProductName.
		/// </summary>
		public const string ProductName = "dorbevo modelling tools activity diagrams";
		/// <summary>
		/// CompanyName.
		/// </summary>
		public const string CompanyName = "dorbevo engineering GmbH";
		/// <summary>
		/// ProductVersion.
		/// </summary>
		public const string ProductVersion = "1.0.0.0";
		#endregion

		/// <summary>
		/// The Guid of activity package, which is referred in the .vsct file.
		/// </summary>
		public const string ActivityPackageId = "bc3d6a2e-117b-4341-9c82-14da4d769a97";

		/// <summary>
		/// The identifier of activity editor factory
		/// </summary>
		public const string ActivityEditorFactoryId = "13513209-fd58-4513-947d-2febe4ec5e2f";
		
		/// <summary>
		/// This extension is appended after the designer extension for the separate diagram file.
		/// </summary>
		public const string DefaultDiagramExtension = ".diagram";
		/// <summary>
		/// The Guid of activity diagram tool window, which is referred in the .vsct file.
		/// </summary>
		public const string ActivityModelExplorerToolWindowId = "783c1c08-9c2c-4d24-b9ad-e21789784a13";
		/// <summary>
		/// The Guid of the command set, which is contributed when an activity diagram is selected.
		/// </summary>
		public const string ActivityCommandSetId = "0bb80692-8039-4689-92d9-fb2e60630fe3";

		#region Command set 2. Document specific commands
		/// <summary>
		/// CommandId for ExportImage command.
		/// </summary>
		public static readonly CommandID ExportImageCommandId = new CommandID(new Guid("bc3d6a2e-117b-4341-9c82-14da4d769a97"), 0x0200);

		/// <summary>
		/// CommandId for LayoutDiagram command.
		/// </summary>
		public static readonly CommandID LayoutDiagramCommandId = new CommandID(new Guid("bc3d6a2e-117b-4341-9c82-14da4d769a97"), 0x0300);
		#endregion

		#region Command set 3. Menus

		/// <summary>
		/// CommandId for document view menu.
		/// </summary>
		public static readonly CommandID ActivityDiagramMenu = new CommandID(new Guid("bc3d6a2e-117b-4341-9c82-14da4d769a97"), 0x10000);
		
		/// <summary>
		/// CommandId for explorer menu.
		/// </summary>
		public static readonly CommandID ActivityExplorerMenu = new CommandID(new Guid("bc3d6a2e-117b-4341-9c82-14da4d769a97"), 0x10001);
		#endregion

		#region Command set 4. Menu command for Tool Windows
		
		/// <summary>
		/// CommandId for ViewActivityExplorer command.
		/// </summary>
		public static readonly CommandID ViewActivityExplorerCommand = new CommandID(new Guid("bc3d6a2e-117b-4341-9c82-14da4d769a97"), 0x0001);
		#endregion
	}
}
