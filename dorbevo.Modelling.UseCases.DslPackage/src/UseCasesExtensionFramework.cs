#pragma warning disable 1591 // Suppress warnings to missing comments. The source code will be regenerated next time the registrar is regenerated.
namespace dorbevo.Modelling.UseCases
{
	using System;
	using System.ComponentModel.Design;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Shell;

	/// <summary>
	/// Constants for the UseCases designer
	/// </summary>
	internal static class Constants
	{

		#region DslDefinition Constants

		#region Designer Editor Constants
		/// <summary>
		/// Designer file extension
		/// </summary>
		public const string DesignerFileExtension = "tauc";
		#endregion //Designer Editor Constants

		#region Diagram Document Constants
		/// <summary>Name of the domain-specific language that is define as a string constant.</summary>
		/// <remarks>
		/// When displaying the name of this DSL it is preferable to refer to this constant rather than
		/// to <see cref="UseCasesDomainModel.Name"/> because the latter requires that you have generated
		/// and built the current version of the DomainModel.
		/// </remarks>
		/// <see cref="dorbevo.Modelling.UseCases.UseCasesDomainModel.Name"/>
		public const string ProductName = "dorbevo modelling tools use case diagrams";

		/// <summary>Company name for UseCases, as a string constant.</summary>
		/// <remarks><para>
		/// When displaying the name of the Company in code it is usually preferable to refer to this constant
		/// rather than to <see cref="UseCasesDomainModel.CompanyName"/> because the latter requires that you have
		/// generated and built the current version of the DomainModel.
		/// </para></remarks>
		/// <see cref="dorbevo.Modelling.UseCases.UseCasesDomainModel.CompanyName"/>
		public const string CompanyName = "dorbevo engineering GmbH";
		/// <summary>Version for UseCases, as a string constant.</summary>
		/// <remarks><para>
		/// When displaying the version number of UseCases in code it is usually preferable to refer to
		/// this constant rather than to <see cref="UseCasesDomainModel.ProductVersion"/> because the
		/// latter requires that you have generated and built the current version of the DomainModel.
		/// </para></remarks>
		/// <see cref="dorbevo.Modelling.UseCases.UseCasesDomainModel.ProductVersion"/>
		public const string ProductVersion = "1.0.0.0";
		#endregion //Diagram Document Constants

		#region UI Constants
		#region Package Constants
		/// <summary>
		/// GUID for the UseCases VSPackage. Used for both VSPackage and Assembly attribute.
		/// The corresponding System.Guid can be retrieved from <see cref="UseCasesPackage.Id"/> at runtime.
		/// </summary>
		public const string UseCasesPackageId = "4b0e65dc-e0f4-43b9-9b15-0441b623e0b0";
		#endregion //Package Constants
		#region EditorFactory Constants

		/// <summary>
		/// GUID for the EditorFactory. Must match the GUID used in the .vsct file
		/// The corresponding System.Guid can be retrieved from <see cref="UseCasesEditorFactoryID"/> at runtime.
		/// </summary>
		public const string UseCasesEditorFactoryId = "b16e745d-4c18-4b7a-9179-5123ba64cb63";

		/// <summary>
		/// Default extension of the diagram file.
		/// </summary>
		public const string DefaultDiagramExtension = ".diagram";
		#endregion //EditorFactory Constants
		#region Export image extension
		/// <summary>
		/// Export Image extension command.
		/// </summary>
		public static readonly CommandID ExportImageCommandId = new CommandID(new Guid(Constants.UseCasesCommandSetId), (int)0x0200);

		#endregion
		#region Layout Diagram extension
		/// <summary>
		/// Layout Diagram extension command.
		/// </summary>
		public static readonly CommandID LayoutDiagramCommandId = new CommandID(new Guid(Constants.UseCasesCommandSetId), (int)0x0300);
		#endregion
		#endregion //UI Constants

		#region ModelExplorer Constants

		/// <summary>
		/// Guid for ModelExplorer tool window. must match the GUID use in the vsct file
		/// The corresponding System.Guid can be retrieved from <see cref="UseCasesModelExplorerToolWindowId"/> at runtime.
		/// </summary>
		public const string UseCasesModelExplorerToolWindowId = "7e72c6b6-0aae-4720-910d-18e706aa3c85";

		#endregion
		#region Command Set Constants
		#region Generated Menu Constants
		/// <summary>
		/// The GUID for the UseCases command set.
		/// </summary>
		public const string UseCasesCommandSetId = "c874746c-5bcf-4be1-adbe-6fe480aaf461";
		#endregion // Generated Menu Constants
		#region Integration Menu Constants
		#region Integration Menu Command Constants

		/// <summary>
		/// Menu command id for the UseCases diagram.
		/// </summary>
		public static readonly CommandID UseCasesDiagramMenu = new CommandID(new Guid(Constants.UseCasesCommandSetId), 0x10000);

		/// <summary>
		/// Menu command id for the UseCases explorer.
		/// </summary>
		public static readonly CommandID UseCasesExplorerMenu = new CommandID(new Guid(Constants.UseCasesCommandSetId), 0x10001);
		#endregion // Integration Menu Command Constants
		#region UseCases View Command Constants
		/// <summary>
		/// Command definition for the View UseCases Explorer command.
		/// </summary>
		public static readonly CommandID ViewUseCasesExplorerCommand = new CommandID(new Guid(Constants.UseCasesCommandSetId), 0x0001);
		#endregion // UseCases View Command Constants
		#endregion // Integration Menu Constants
		#endregion // Command Set Constants
		#endregion //DslDefinition Constants
	}
}
#pragma warning restore 1591 // restore the CS1591 warning
namespace dorbevo.Modelling.UseCases.ExtensionEnablement
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Runtime.InteropServices;
	using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;

	#region Generated base extension framework
	/// <summary>
	/// Provides <see cref="AssetCommandExtension"/> registration for the UseCases domain-specific language.
	/// </summary>
	[ComVisible(true)]
	internal abstract class UseCasesCommandExtensionRegistrarBase : CommandExtensionRegistrar
	{
		#region Class data
		/// <summary>
		/// The command set GUID is parsed once from Constants.UseCasesCommandSetId. It is the same
		/// GUID that ExportImageCommandId, LayoutDiagramCommandId and the menu IDs are built on, so
		/// extension commands share the designer's command set. Extension command IDs start at
		/// 0x4000 and count upward. They must not reach the other IDs under this GUID: 0x0001,
		/// 0x0200, 0x0300, 0x10000 and 0x10001. Only extensions exported with
		/// UseCasesCommandExtensionAttribute, which publishes the UseCasesExtensionFilter metadata
		/// key, are registered.
		/// </summary>
		private readonly Guid commandSetGuid = new Guid(Constants.UseCasesCommandSetId);
		#endregion // Class data

		#region Implementation
		/// <summary>
		/// Gets the GUID for the <see cref="CommandSet"/>,
		/// which is owned by the extension.
		/// </summary>
		/// <value>The command set GUID.</value>
		protected override Guid CommandSetGuid { get { return commandSetGuid; } }

		/// <summary>
		/// Gets the start integer ID to be associated with the first <see cref="AssetCommandExtension"/>.
		/// Subsequent <see cref="AssetCommandExtension"/>s, for the current DSL, are registered with
		/// automatically incremented IDs from this starting point.
		/// </summary>
		/// <value>The start integer ID.</value>
		protected override int CommandExtensionDefaultStartId { get { return 0x4000; } }

		/// <summary>
		/// Gets the metadata key that identifies the command extensions of this designer.
		/// </summary>
		/// <value>
		/// The key UseCasesCommandExtensionAttribute publishes.
		/// </value>
		protected override string MetadataFilter { get { return UseCasesExtensionFilter.MefMetadataFilter; } }
		#endregion // Implementation
	}
	#endregion //Base extension framework
	#region Actual extension framework
	/// <summary>
	/// Provides <see cref="AssetCommandExtension"/> registration for the UseCases domain-specific language.
	/// </summary>
	[ComVisible(true)]
	[DisplayName("UseCases.CommandExtensionRegistrar")]
	[Description("Provides AssetCommandExtension registration for the UseCases domain-specific language.")]
	internal class UseCasesCommandExtensionRegistrar : UseCasesCommandExtensionRegistrarBase
	{
	}
	#endregion // Actual extension framework
}
