using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling.Shell;

namespace dorbevo.Modelling.Components.DslPackage
{
	/// <summary>
	/// Common constants used throughout the designer package.
	/// </summary>
	internal static class Constants
	{
		#region Constants
		//constant values
		/// <summary>
		/// The Designer file extension.
		/// </summary>
		public const string DesignerFileExtension = "tacmpt";

		/// <summary>
		/// The product name.
		/// </summary>
		public const string ProductName = "dorbevo modelling tools component diagrams";

		/// <summary>
		/// The company name.
		/// </summary>
		public const string CompanyName = "Example Company";

		/// <summary>
		/// The product version.
		/// </summary>
		public const string ProductVersion = "1.0.0.0";

		#endregion

		#region Package, Editor, MEF Ids
		// Package Ids
		/// <summary>
		/// The componentsDesigner package GUID
		/// </summary>
		public const string ComponentsDesignerPackageId = "46f8849c-c787-4193-8754-39d443917f33";

		// Editor Factory Ids
		/// <summary>
		/// The componentsDesigner editor factory GUID
		/// </summary>
		public const string ComponentsDesignerEditorFactoryId = "863db70f-45c4-461c-88bc-14578253ba26";

		#endregion

		#region File Extensions
		//file extensions
		/// <summary>
		/// The default diagram extension
		/// </summary>
		public const string DefaultDiagramExtension = ".diagram";
		
		#endregion
	
		#region Toolbox and Other Ids
		// Modelling Tool Window Ids
		/// <summary>
		/// The componentsDesigner model explorer toolwindow Id
		/// </summary>
		public const string ComponentsDesignerModelExplorerToolWindowId = "1c422ac5-6c99-4ebe-8aed-e7ba6532273f";

		// Command Set Ids
		/// <summary>
		/// The componentsDesigner command set Id
		/// </summary>
		public const string ComponentsDesignerCommandSetId = "7909a9c4-58bf-4ee4-8f6f-9a8798da9cc5";

		//command ids
		/// <summary>
		/// The export image command Id
		/// </summary>
		public static readonly CommandID ExportImageCommandId = new CommandID(new System.Guid(ComponentsDesignerCommandSetId), (int)0x0200);

		/// <summary>
		/// The layout diagram command Id
		/// </summary>
		public static readonly CommandID LayoutDiagramCommandId = new CommandID(new System.Guid(ComponentsDesignerCommandSetId), (int)0x0300);

		/// <summary>
		/// The Diagram Menu Id
		/// </summary>
		public static readonly CommandID ComponentsDesignerDiagramMenu = new CommandID(new System.Guid(ComponentsDesignerCommandSetId), (int)0x10000);
 
		/// <summary>
		/// The componentsDesigner explorer menu Id
		/// </summary>
		public static readonly CommandID ComponentsDesignerExplorerMenu = new CommandID(new System.Guid(ComponentsDesignerCommandSetId), (int)0x10001);

		/// <summary>
		/// The componentsDesigner explorer command id
		/// </summary>
		public static readonly CommandID ViewComponentsDesignerExplorerCommand = new CommandID(new System.Guid(ComponentsDesignerCommandSetId), (int)1);
		#endregion
	}
}
