/*
 * Registers the Use Cases designer with the Visual Studio shell and starts it up. The class
 * attributes declare the menu resource, the toolbox tab and its items, the directive processor,
 * the explorer tool window, and the editor factory for ".tauc" files with its related ".diagram"
 * file. When the shell calls Initialize, it registers the editor factory, the command set, the
 * explorer window and the command extensions, in that order. It then creates the toolbox helper,
 * which the toolbox overrides call into. The command extension registrar is created lazily on
 * first access and then reused.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Package for Use Cases.
	/// </summary>
	[ProvideMenuResource("1000.ctmenu", 2)]
	[ProvideToolboxItems(2)]
	[ProvideLoadKey("Standard", "1.0.0.0", "dorbevo modelling tools use case diagrams", "dorbevo engineering GmbH", 1)]
	[ProvideDirectiveProcessorAttribute(typeof(DorbevoUseCaseDiagramDirectiveProcessor), "DorbevoUseCaseDiagramDirectiveProcessor",
		"A directive processor that provides access to DorbevoUseCaseDiagram files")]
	[Guid("4b0e65dc-e0f4-43b9-9b15-0441b623e0b0")]
	internal sealed class UseCasesPackage : UseCasesPackageBase
	{
		#region Constructors
		/// <summary>
		/// Default constructor for the singleton package.
		/// </summary>
		public UseCasesPackage()
		{
		}
		#endregion
	}

	/// <summary>
	/// Package for Use Cases.
	/// Provide services (like RegisterEditorFactory) and other resources to the shell.
	/// </summary>
	[DefaultRegistryRoot("Software\\Microsoft\\VisualStudio\\11.0")]
	[PackageRegistrationAttribute(UseManagedResourcesOnly = true, RegisterUsing = RegistrationMethod.Assembly)]
	[ComVisible(true)]
	[ProvideToolWindow(typeof(UseCasesExplorerToolWindow), Orientation = ToolWindowOrientation.Right, Style = VsDockStyle.Tabbed, MultiInstances = false, Window = global::Microsoft.VisualStudio.Shell.Interop.ToolWindowGuids.SolutionExplorer)]
	[ProvideToolWindowVisibility(typeof(UseCasesExplorerToolWindow), "b16e745d-4c18-4b7a-9179-5123ba64cb63")]
	[ProvideStaticToolboxGroup("@UseCaseToolboxTab;dorbevo.Modelling.UseCases.Dsl.10.dll", "dorbevo.Modelling.UseCases.UseCaseToolboxTab")]
	[ProvideStaticToolboxItem("dorbevo.Modelling.UseCases.UseCaseToolboxTab", "@UseCaseToolboxItem;dorbevo.Modelling.UseCases.Dsl.10.dll", "dorbevo.Modelling.UseCases.UseCaseToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectUseCaseF1Keyword", "@UseCaseToolboxBitmap;dorbevo.Modelling.UseCases.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.UseCases.UseCaseToolboxTab", "@ActorToolboxItem;dorbevo.Modelling.UseCases.Dsl.10.dll", "dorbevo.Modelling.UseCases.ActorToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectActorF1Keyword", "@ActorToolboxBitmap;dorbevo.Modelling.UseCases.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.UseCases.UseCaseToolboxTab", "@AssociationToolboxItem;dorbevo.Modelling.UseCases.Dsl.10.dll", "dorbevo.Modelling.UseCases.AssociationToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectAssociationF1Keyword", "@AssociationToolboxBitmap;dorbevo.Modelling.UseCases.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.UseCases.UseCaseToolboxTab", "@GeneralizationToolboxItem;dorbevo.Modelling.UseCases.Dsl.10.dll", "dorbevo.Modelling.UseCases.GeneralizationToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectGeneralizationF1Keyword", "@GeneralizationToolboxBitmap;dorbevo.Modelling.UseCases.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.UseCases.UseCaseToolboxTab", "@ExtendToolboxItem;dorbevo.Modelling.UseCases.Dsl.10.dll", "dorbevo.Modelling.UseCases.ExtendToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectExtendF1Keyword", "@ExtendToolboxBitmap;dorbevo.Modelling.UseCases.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.UseCases.UseCaseToolboxTab", "@IncludeToolboxItem;dorbevo.Modelling.UseCases.Dsl.10.dll", "dorbevo.Modelling.UseCases.IncludeToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectIncludeF1Keyword", "@IncludeToolboxBitmap;dorbevo.Modelling.UseCases.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.UseCases.UseCaseToolboxTab", "@CommentToolboxItem;dorbevo.Modelling.UseCases.Dsl.10.dll", "dorbevo.Modelling.UseCases.CommentToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectCommentF1Keyword", "@CommentToolboxBitmap;dorbevo.Modelling.UseCases.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.UseCases.UseCaseToolboxTab", "@CommentSubjectsToolboxItem;dorbevo.Modelling.UseCases.Dsl.10.dll", "dorbevo.Modelling.UseCases.CommentSubjectsToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectCommentSubjectsF1Keyword", "@CommentSubjectsToolboxBitmap;dorbevo.Modelling.UseCases.Dsl.10.dll", 0xFF00FF)]
	[ProvideEditorExtension(typeof(UseCasesEditorFactory), ".tauc", 50)]
	[RegisterAsDslToolsEditor]
	[ProvideEditorFactory(typeof(UseCasesEditorFactory), 103, TrustLevel = __VSEDITORTRUSTLEVEL.ETL_AlwaysTrusted)]
	[ProvideEditorLogicalView(typeof(UseCasesEditorFactory), VSConstants.LOGVIEWID.Designer_string)]
	[ProvideXmlEditorChooserBlockSxSWithXmlEditor("UseCases", typeof(UseCasesEditorFactory))]
	[ProvideBindingPath]
	[ProvideRelatedFile(".tauc", ".diagram", ProjectSystem = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}", FileOptions = RelatedFileType.FileName)]
	[ProvideRelatedFile(".tauc", ".diagram", ProjectSystem = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}", FileOptions = RelatedFileType.FileName)]
	internal abstract class UseCasesPackageBase : ModelingPackage
	{
		#region Operations

		/// <summary>
		/// Do additional initalization that must be defered until later because it is
		/// MPF related and cannot be done during the package constructor.
		/// </summary>
		protected override void Initialize()
		{
			// Runs the ModelingPackage initialization before any of the package-specific
			// registrations below.
			base.Initialize();

			// The factory gets this package as its service provider. Once it is registered, the
			// shell can open ".tauc" files through UseCasesEditorFactory, which creates
			// UseCasesDocData and UseCasesDocView.
			UseCasesEditorFactory factory = new UseCasesEditorFactory(this);
			RegisterEditorFactory(factory);
			// The command set is not kept in a field. Its Initialize call is the only use made of
			// it here.
			UseCasesCommandSet commandSetLibrary = new UseCasesCommandSet(this);
			commandSetLibrary.Initialize();
			// Adds the explorer tool window type that the ProvideToolWindow attribute declares, so
			// the package can show that window.
			this.AddToolWindow(typeof(UseCasesExplorerToolWindow));
			// Composes and initializes the command extension registrar. If no composition service
			// is available, this does nothing.
			this.InitializeExtensions();

			// toolboxHelper is set only here. CreateToolboxItems and GetToolboxItemData both read
			// it, so they rely on Initialize having run first; before that the field is null.
			toolboxHelper = new UseCasesToolboxHelper(this);
			// Runs the ModelingPackage toolbox setup only after toolboxHelper has been assigned on
			// the line above.
			this.SetupDynamicToolbox();
		}



		/// <summary>
		/// Defines the ModelingToolboxItems for available toolbox items. Designers are
		/// free to add or remove the appropriate items from the toolbox
		/// Here is where you should define the ModelingToolboxItems and designate the
		/// ClassIds that will be created.
		/// </summary>
		/// <returns>ModelingToolboxItem objects</returns>
		protected override IList<ModelingToolboxItem> CreateToolboxItems()
		{
			// The try block is here only to assert in debug builds. The exception still reaches
			// the caller.
			try
			{
				// The helper decides which toolbox items exist; this override adds nothing of its
				// own.
				return this.toolboxHelper.CreateToolboxItems();
			}
			catch (Exception)
			{
				// Debug.Assert runs only in DEBUG builds, so release builds skip straight to the
				// rethrow.
				System.Diagnostics.Debug.Assert(false, "UseCasesPackageBase.CreateToolboxItems threw an exception at design time");
				// A bare throw rethrows the same exception and keeps its original stack trace.
				throw;
			}
		}

		/// <summary>
		/// Gets the requested tool box data for specified format
		/// </summary>
		/// <param name="itemId">Item id</param>
		/// <param name="format">Format</param>
		/// <returns>Tool box data</returns>
		protected override object GetToolboxItemData(string itemId, System.Windows.Forms.DataFormats.Format format)
		{
			// Passes the item id and the clipboard format straight to the helper and returns its
			// result unchanged, with no fallback.
			return this.toolboxHelper.GetToolboxItemData(itemId, format);
		}
		#endregion

		#region Extension
		/// <summary>
		/// Initializes the extensions.
		/// </summary>
		private void InitializeExtensions()
		{
			// When the composition service is null, no command extensions are loaded and the
			// method returns without doing anything.
			var container = ModelingCompositionContainer.CompositionService;
			if (container != null)
			{
				// Reading the property creates the registrar on first access. This null check can
				// therefore only fail if a subclass override returns null.
				var extensionRegistart = this.CommandExtensionRegistrar;
				if (null != extensionRegistart)
				{
					// CreatePart builds a MEF part from the registrar's attributes.
					// SatisfyImportsOnce fills its imports from the container one time and does
					// not track later recomposition. Reading the property again returns the same
					// cached instance.
					var extensionPart = System.ComponentModel.Composition.AttributedModelServices.CreatePart(this.CommandExtensionRegistrar);
					container.SatisfyImportsOnce(extensionPart);
					// Initialize is called after the imports are filled, so the registrar sees the
					// imported extensions when it initializes against this package.
					CommandExtensionRegistrar.Initialize(this);
				}
			}
		}

		// Backing field for CommandExtensionRegistrar. It stays null until the property is first
		// read.
		private Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement.CommandExtensionRegistrar commandExtensionRegistrar;
		/// <summary>
		/// The extension registrar for the command extensions.
		/// </summary>
		protected virtual Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement.CommandExtensionRegistrar CommandExtensionRegistrar
		{
			// Subclasses can override this to supply a different registrar. InitializeExtensions
			// then composes and initializes whichever one is returned.
			get
			{
				// The ?? operator creates and stores a UseCasesCommandExtensionRegistrar on the
				// first call. Later calls return that same instance, so the composition in
				// InitializeExtensions and its Initialize call act on one object.
				return this.commandExtensionRegistrar ?? (this.commandExtensionRegistrar = new dorbevo.Modelling.UseCases.ExtensionEnablement.UseCasesCommandExtensionRegistrar());
			}
		}
		#endregion

		#region Private fields
		// Shared with subclasses. It is null until Initialize assigns it.
		protected UseCasesToolboxHelper toolboxHelper;
		#endregion
	}
}
