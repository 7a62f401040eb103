/*
 * Defines the package's fixed identifiers: the designer file extension, product text, GUID strings
 * for the package, editor factory, model explorer tool window and command set, and the CommandID
 * values for its menu commands, menus and toolbar entry. Every CommandID here is built from the
 * GUID in string resource 934 and differs only in its numeric ID, so handlers and menus that use
 * these fields must sit in that same command set.
 */
using System.ComponentModel.Design;
using App.Strings;

namespace dratenix.DslPackage
{
	internal static class Constants
	{
		// package
		public const string DesignerFileExtension = "dratenix";
		/// <summary>
		/// Plain product and vendor text kept with the package identifiers; nothing in this class
		/// reads it.
		/// </summary>
		public const string ProductName = "Sample Vendor modelling tools persistent object diagrams";
		public const string CompanyName = "Sample Vendor Ltd";
        public const string ProductVersion = "1.0.0.0";
		/// <summary>
		/// GUID strings in registry form; these are compile-time constants, so they can be used as
		/// attribute arguments, which the resource-based GUID below cannot.
		/// </summary>
		public const string dratenixPackageId = "ef60546c-c562-44bf-b1dd-623385858975";
		public const string dratenixEditorFactoryId = "1417b8fd-c9dc-48cd-85b1-b7ffd81eebb9";
		public const string DefaultDiagramExtension = ".diagram";


		public const string dratenixModelExplorerToolWindowId = "010a3373-77d1-48b2-b9d8-4215d2ceaaa9";

		public const string dratenixCommandSetId = "c747ff4d-d857-4d9f-bf65-1436bb161e2f";
		/// <summary>
		/// These are static readonly fields, so they are built when the class is first used; if
		/// resource 934 is not a valid GUID string, the Guid constructor throws and the class fails
		/// to initialise.
		/// </summary>
		public static readonly CommandID ExportImageCommandId = new CommandID(new System.Guid(StringResources.GetString(934)), 0x200);
		public static readonly CommandID LayoutDiagramCommandId = new CommandID(new System.Guid(StringResources.GetString(934)), 0x300);
		public static readonly CommandID PropertyOrderUpCommandId = new CommandID(new System.Guid(StringResources.GetString(934)), 0x400);
		public static readonly CommandID PropertyOrderDownCommandId = new CommandID(new System.Guid(StringResources.GetString(934)), 0x401);

		// menu id's
		public static readonly CommandID dratenixDiagramMenu = new CommandID(new System.Guid(StringResources.GetString(934)), 0x10000);
		/// <summary>
		/// Menu IDs sit at 0x10000 and up, apart from the command IDs in the 0x200 to 0x401 range.
		/// </summary>
		public static readonly CommandID dratenixExplorerMenu = new CommandID(new System.Guid(StringResources.GetString(934)), 0x10001);

		// toolbar id's
		public static readonly CommandID ViewtaslExplorerCommand = new CommandID(new System.Guid(StringResources.GetString(934)), 0x00001);
	}
}
