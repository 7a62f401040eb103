/*
 * Registers the class-diagram designer with the IDE through its attributes: the editor factory for
 * ".tacls" files, the explorer tool window and the static toolbox tab with its items. At run time,
 * Initialize builds the editor factory, toolbox helper, command set, tool window and extension
 * support, in that order. The toolboxHelper field is set only in Initialize and is used by both
 * toolbox overrides. Those overrides therefore depend on Initialize having run, and
 * SetupDynamicToolbox must come after the helper is assigned. Extension support is composed lazily
 * through the CommandExtensionRegistrar property.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.Design;
using dorbevo.Modelling.ClassDiagrams;
using Microsoft.VisualStudio;
using dorbevo.Modelling.ClassDiagrams.DslPackage.ExtensionEnablement;
using System.Collections.Generic;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace dorbevo.Modelling.ClassDiagrams.DslPackage
{
	/// <summary>
	/// This is the package base class, which handles registration for all the generated files.  This
	/// class cannot be instantiated since it is abstract.
	/// </summary>
	[RegisterAsDslToolsEditor]
	[ProvideEditorFactory(typeof(ClassDiagramsEditorFactory), 103, TrustLevel = __VSEDITORTRUSTLEVEL.ETL_AlwaysTrusted)]
	[ProvideEditorExtension(typeof(ClassDiagramsEditorFactory), ".tacls", 0x32)]
	[ProvideEditorLogicalView(typeof(ClassDiagramsEditorFactory), VSConstants.LOGVIEWID.Designer_string)]
	[ProvideRelatedFile(".tacls", ".diagram", ProjectSystem = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}", FileOptions = RelatedFileType.FileName)]
	[ProvideRelatedFile(".tacls", ".diagram", ProjectSystem = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}", FileOptions = RelatedFileType.FileName)]
	[ProvideToolWindowAttribute(typeof(ClassDiagramsExplorerToolWindow),
		MultiInstances = false,
		Orientation = ToolWindowOrientation.Right,
		Style = VsDockStyle.Tabbed,
		Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[ComVisible(true)]
	[Microsoft.VisualStudio.Shell.ProvideBindingPath]
	[ProvideXmlEditorChooserBlockSxSWithXmlEditor("ClassDiagrams", typeof(ClassDiagramsEditorFactory))]
	[ProvideStaticToolboxGroup("@Class DiagramsToolboxTab;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", "dorbevo.Modelling.ClassDiagrams.DslPackage.Class DiagramsToolboxTab")]
	[ProvideStaticToolboxItem("dorbevo.Modelling.ClassDiagrams.DslPackage.Class DiagramsToolboxTab", "@ModelClassToolboxItem;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", "dorbevo.Modelling.ClassDiagrams.DslPackage.ModelClassToolboxItem", 
		"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", 
		"ModelClassF1Keyword", "@ModelClassToolboxBitmap;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", 0x00ff00ff)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.ClassDiagrams.DslPackage.Class DiagramsToolboxTab", "@CommentsReferenceTypesToolboxItem;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", "dorbevo.Modelling.ClassDiagrams.DslPackage.CommentsReferenceTypesToolboxItem", 
		"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", 
		"CommentsReferenceTypesF1Keyword", "@CommentsReferenceTypesToolboxBitmap;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", 0x00ff00ff)]
	[DefaultRegistryRoot("Software\\Microsoft\\VisualStudio\\11.0")]
	[PackageRegistration(RegisterUsing = RegistrationMethod.Assembly, UseManagedResourcesOnly = true)]
	[ProvideToolWindowVisibility(typeof(global::dorbevo.Modelling.ClassDiagrams.DslPackage.ClassDiagramsExplorerToolWindow), "2c76d83e-9cc3-4135-85d0-d66c95737d98")]
	[ProvideStaticToolboxItem("dorbevo.Modelling.ClassDiagrams.DslPackage.Class DiagramsToolboxTab", "@AttributeToolboxItem;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", "dorbevo.Modelling.ClassDiagrams.DslPackage.AttributeToolboxItem", 
		"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", 
		"AttributeF1Keyword", "@AttributeToolboxBitmap;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", 0x00ff00ff)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.ClassDiagrams.DslPackage.Class DiagramsToolboxTab", "@ClassOperationToolboxItem;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", "dorbevo.Modelling.ClassDiagrams.DslPackage.ClassOperationToolboxItem", 
		"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", 
		"ClassOperationF1Keyword", "@ClassOperationToolboxBitmap;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", 0x00ff00ff)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.ClassDiagrams.DslPackage.Class DiagramsToolboxTab", "@ModelInterfaceToolboxItem;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", "dorbevo.Modelling.ClassDiagrams.DslPackage.ModelInterfaceToolboxItem", 
		"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", 
		"ModelInterfaceF1Keyword", "@ModelInterfaceToolboxBitmap;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", 0x00ff00ff)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.ClassDiagrams.DslPackage.Class DiagramsToolboxTab", "@InterfaceOperationToolboxItem;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", "dorbevo.Modelling.ClassDiagrams.DslPackage.InterfaceOperationToolboxItem", 
		"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", 
		"InterfaceOperationF1Keyword", "@InterfaceOperationToolboxBitmap;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", 0x00ff00ff)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.ClassDiagrams.DslPackage.Class DiagramsToolboxTab", "@AssociationToolboxItem;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", "dorbevo.Modelling.ClassDiagrams.DslPackage.AssociationToolboxItem", 
		"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", 
		"ConnectAssociationF1Keyword", "@AssociationToolboxBitmap;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", 0x00ff00ff)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.ClassDiagrams.DslPackage.Class DiagramsToolboxTab", "@GeneralizationToolboxItem;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", "dorbevo.Modelling.ClassDiagrams.DslPackage.GeneralizationToolboxItem", 
		"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", 
		"GeneralizationF1Keyword", "@GeneralizationToolboxBitmap;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", 0x00ff00ff)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.ClassDiagrams.DslPackage.Class DiagramsToolboxTab", "@MultipleAssociationToolboxItem;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", "dorbevo.Modelling.ClassDiagrams.DslPackage.MultipleAssociationToolboxItem", 
		"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", 
		"MultipleAssociationF1Keyword", "@MultipleAssociationToolboxBitmap;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", 0x00ff00ff)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.ClassDiagrams.DslPackage.Class DiagramsToolboxTab", "@AssociationClassRelationshipToolboxItem;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", "dorbevo.Modelling.ClassDiagrams.DslPackage.AssociationClassRelationshipToolboxItem", 
		"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", 
		"AssociationClassRelationshipF1Keyword", "@AssociationClassRelationshipToolboxBitmap;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", 0x00ff00ff)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.ClassDiagrams.DslPackage.Class DiagramsToolboxTab", "@CommentToolboxItem;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", "dorbevo.Modelling.ClassDiagrams.DslPackage.CommentToolboxItem", 
		"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", 
		"CommentF1Keyword", "@CommentToolboxBitmap;dorbevo.Modelling.ClassDiagrams.Dsl.10.dll", 0x00ff00ff)]
	internal abstract partial class ClassDiagramsPackageBase : ModelingPackage
	{
		/// <summary>
		/// Toolbox helper
		/// </summary>
		protected ClassDiagramsToolboxHelper toolboxHelper;
		#region Creating toolbox items
		/// <summary>
		/// Creates the toolbox items that should be registered in the Visual Studio's toolbox.
		/// </summary>
		/// <returns>Returns a list of toolbox items.</returns>
		protected override System.Collections.Generic.IList<ModelingToolboxItem> CreateToolboxItems()
		{
			// The helper builds the item list. It is null until Initialize assigns it, so calling
			// this earlier throws a NullReferenceException.
			try
			{
				return this.toolboxHelper.CreateToolboxItems();
			}
			catch (Exception)
			{
				// A bare throw rethrows the same exception object with its original stack trace,
				// so callers see the same failure as if there were no try block.
				throw;
			}
		}
		/// <summary>
		/// Returns the toolbox data required for the drag and drop.
		/// </summary>
		/// <param name="itemId">Id of the item.</param>
		/// <param name="format">Dataformat in which toolbox data should be returned.</param>
		/// <returns>Toolbox data object.</returns>
		protected override object GetToolboxItemData(string itemId, System.Windows.Forms.DataFormats.Format format)
		{
			// Passes the item id and format straight to the helper and returns its result. In this
			// runtime, GetToolboxItemContent reaches this with a Format built from the format name
			// and id 0. As with the method above, the helper must already exist.
			return this.toolboxHelper.GetToolboxItemData(itemId, format);
		}
		#endregion
		#region Package overrides
		/// <summary>
		/// Called after the Package is sited and initialized. Overriders should always call the base
		/// class' Initialize method.
		/// </summary>
		protected override void Initialize()
		{
			// Runs the base package setup first, so the registrations below operate on an
			// initialized package.
			base.Initialize();
			// The package passes itself as the service provider. The factory keeps it and hands it
			// to every doc data and doc view it creates.
			ModelingEditorFactory editorFactory = new ClassDiagramsEditorFactory(this);
			// Registers the factory with the package so that the ".tacls" extension declared in
			// the attributes can be opened by it.
			this.RegisterEditorFactory(editorFactory);
			// Must be assigned before SetupDynamicToolbox below, which calls CreateToolboxItems
			// and so reads this field.
			this.toolboxHelper = new ClassDiagramsToolboxHelper(this);
			// The command set is built against this package and must be initialized before its
			// commands are available.
			ClassDiagramsCommandSet commandSet = new ClassDiagramsCommandSet(this);
			// Initializes the command set built on the line above.
			commandSet.Initialize();
			// Only records the window type; a repeated add is ignored. The window is created
			// later, on the first GetToolWindow call with create set to true, and receives the
			// package as its IServiceProvider.
			this.AddToolWindow(typeof(ClassDiagramsExplorerToolWindow));
			// Whether anything happens depends on a composition service existing.
			// ModelingCompositionContainer.CompositionService returns null here, so the registrar
			// is not composed.
			this.InitializeExtensions();
			// Calls CreateToolboxItems and discards the returned list, which is why toolboxHelper
			// has to be set first.
			this.SetupDynamicToolbox();
		}
		/// <summary>
		/// Support for Extensibility
		/// </summary>
		private Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement.CommandExtensionRegistrar commandExtensionRegistrar;
		/// <summary>
		/// Initializes extensibility support
		/// </summary>
		private void InitializeExtensions()
		{
			// This is the shared composition service, not one owned by the package. It may be
			// null, and the next line checks for that.
			System.ComponentModel.Composition.ICompositionService compositionService = Microsoft.VisualStudio.Modeling.Shell.ModelingCompositionContainer.CompositionService;
			// Both checks are needed: with no service there is nothing to compose against, and a
			// derived class may override the registrar property to return null.
			if (compositionService != null && this.CommandExtensionRegistrar != null)
			{
				// Wraps the registrar as an attributed part and fills its imports once. Initialize
				// on the next line then runs against a registrar whose imports are already filled.
				compositionService.SatisfyImportsOnce(System.ComponentModel.Composition.AttributedModelServices.CreatePart(this.CommandExtensionRegistrar));
				// Goes through the property rather than the field, so an overriding subclass's
				// registrar is the one initialized, the same instance that was composed above.
				CommandExtensionRegistrar.Initialize(this);
			}
		}
		/// <summary>
		/// Gets the extension registrar that associates commands and extension IDs with groups, and sorts groups and commands in the shortcut menus.
		/// </summary><returns>The registrar.</returns>
		protected virtual Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement.CommandExtensionRegistrar CommandExtensionRegistrar
		{
			// The getter is virtual, so derived packages can supply a different registrar. The
			// private field below is used only by this base implementation.
			get
			{
				// Creates the registrar on first access only. Later reads return the same
				// instance, so the object composed and initialized in InitializeExtensions is the
				// one every caller gets.
				if (this.commandExtensionRegistrar == null)
				{
						// The concrete registrar type is fixed to this designer's
						// ClassDiagramsCommandExtensionRegistrar.
						this.commandExtensionRegistrar = new global::dorbevo.Modelling.ClassDiagrams.DslPackage.ExtensionEnablement.ClassDiagramsCommandExtensionRegistrar();
				}
				// Never null from this base getter, because the instance is created above when the
				// field is empty.
				return this.commandExtensionRegistrar;
			}
		}
		#endregion
	}
}
