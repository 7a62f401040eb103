/*
 * Registers the state diagram designer with Visual Studio and wires it up when the package loads.
 * Registration attributes on StateDiagramsPackageBase describe the editor for ".tastate" files,
 * its explorer tool window, the paired ".diagram" file and a toolbox tab with its items. At load,
 * Initialize builds a toolbox helper, registers an editor factory, initializes a command set, adds
 * the explorer window, composes command extensions and sets up the dynamic toolbox. The toolbox
 * overrides just forward to the helper, so they depend on Initialize having run first.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Security.Policy;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;
using dorbevo.Modelling.StateDiagrams.DslPackage.ExtensionEnablement;

namespace dorbevo.Modelling.StateDiagrams.DslPackage {
	#region Package classes
	/// <summary>
	/// DslPackage package class.
	/// </summary>
	[Guid("f002d4d3-3252-48a4-a1d8-40593823ff62")]
	[ProvideLoadKey("Standard", "1.0.0.0", "dorbevo modelling tools state diagrams", "dorbevo engineering GmbH", 1)]
	[ProvideDirectiveProcessorAttribute(typeof(DorbevoStateDiagramDirectiveProcessor), "DorbevoStateDiagramDirectiveProcessor", "A directive processor that provides access to DorbevoStateDiagram files")]
	[ProvideMenuResource("1000.ctmenu", 2)]
	[ProvideToolboxItems(3)]
	internal sealed class StateDiagramsPackage : StateDiagramsPackageBase
	{
		/// <summary>
		/// The constructor does nothing; all setup happens in the inherited Initialize override,
		/// not at construction.
		/// </summary>
		public StateDiagramsPackage()
		{
		}
	}

	// These attributes feed shell registration rather than runtime behaviour. They tie
	// StateDiagramsEditorFactory to ".tastate", attach a ".diagram" related file under two project
	// systems and declare eight static toolbox items. Each item's display name and bitmap are
	// "@name;assembly" resource references into the Dsl assembly. Renaming a resource or that
	// assembly silently breaks the toolbox entries.
	[ComVisible(true)]
	[RegisterAsDslToolsEditor]
	[ProvideEditorExtension(typeof(StateDiagramsEditorFactory), ".tastate", 50)]
	[ProvideEditorLogicalView(typeof(StateDiagramsEditorFactory), "{7651A702-06E5-11D1-8EBD-00A0C90F26EA}")] // Designer logical view
	[ProvideEditorFactory(typeof(StateDiagramsEditorFactory), 103, TrustLevel = __VSEDITORTRUSTLEVEL.ETL_AlwaysTrusted)]
	[DefaultRegistryRoot(@"Software\Microsoft\VisualStudio\11.0")]
	[PackageRegistration(RegisterUsing=RegistrationMethod.Assembly, UseManagedResourcesOnly=true)]
	// Tool window registration.
	[ProvideToolWindow(typeof(StateDiagramsExplorerToolWindow),
		MultiInstances = false,
		Style = VsDockStyle.Tabbed,
		Orientation = ToolWindowOrientation.Right,
		Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[ProvideToolWindowVisibility(typeof(StateDiagramsExplorerToolWindow), "0ad2e013-fdf0-4132-937b-eea4b38cd76a")]
	// XML editor chooser registration.
	[ProvideXmlEditorChooserBlockSxSWithXmlEditor("StateDiagrams", typeof(StateDiagramsEditorFactory))]
	// Related diagram file registration
	[ProvideRelatedFileAttribute(".tastate", ".diagram", ProjectSystem = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}",
		FileOptions = RelatedFileType.FileName)]
	[ProvideRelatedFileAttribute(".tastate", ".diagram", ProjectSystem = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}",
		FileOptions = RelatedFileType.FileName)]
	[Microsoft.VisualStudio.Shell.ProvideBindingPath] // Definition dll needs to be on VS binding path
	// Provide toolbox group
	[ProvideStaticToolboxGroup(@"@StateChartsToolboxTab;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", "dorbevo.Modelling.StateDiagrams.DslPackage.StateChartsToolboxTab")]
	// Provide items for StateCharts Tasks
	[ProvideStaticToolboxItem(@"dorbevo.Modelling.StateDiagrams.DslPackage.StateChartsToolboxTab", @"@TaskToolboxItem;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", @"dorbevo.Modelling.StateDiagrams.DslPackage.TaskToolboxItem", @"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", @"CreateTaskF1Keyword", @"@TaskToolboxBitmap;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", 0xFF00FF)]
	// Provide items for StateCharts Start State
	[ProvideStaticToolboxItem(@"dorbevo.Modelling.StateDiagrams.DslPackage.StateChartsToolboxTab", @"@StartPointToolboxItem;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", @"dorbevo.Modelling.StateDiagrams.DslPackage.StartPointToolboxItem", @"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", @"CreateStartStateF1Keyword", @"@StartPointToolboxBitmap;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", 0xFF00FF)]
	// Provide items for StateCharts Final State
	[ProvideStaticToolboxItem(@"dorbevo.Modelling.StateDiagrams.DslPackage.StateChartsToolboxTab", @"@EndPointToolboxItem;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", @"dorbevo.Modelling.StateDiagrams.DslPackage.EndPointToolboxItem", @"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", @"CreateFinalStateF1Keyword", @"@EndPointToolboxBitmap;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", 0xFF00FF)]
	// Provide items for StateCharts Condition State
	[ProvideStaticToolboxItem(@"dorbevo.Modelling.StateDiagrams.DslPackage.StateChartsToolboxTab", @"@ConditionStateToolboxItem;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", @"dorbevo.Modelling.StateDiagrams.DslPackage.ConditionStateToolboxItem", @"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", @"ConditionState", @"@ConditionStateToolboxBitmap;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", 0xFF00FF)]
	// Provide items for StateCharts Synchronization
	[ProvideStaticToolboxItem(@"dorbevo.Modelling.StateDiagrams.DslPackage.StateChartsToolboxTab", @"@SynchronizationToolboxItem;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", @"dorbevo.Modelling.StateDiagrams.DslPackage.SynchronizationToolboxItem", @"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", @"Synchronization", @"@SynchronizationToolboxBitmap;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", 0xFF00FF)]
	// Provide items for StateCharts Flow
	[ProvideStaticToolboxItem(@"dorbevo.Modelling.StateDiagrams.DslPackage.StateChartsToolboxTab", @"@FlowToolboxItem;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", @"dorbevo.Modelling.StateDiagrams.DslPackage.FlowToolboxItem", @"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", @"ConnectFlowF1Keyword", @"@FlowToolboxBitmap;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", 0xFF00FF)]
	// Provide items for StateCharts Comment
	[ProvideStaticToolboxItem(@"dorbevo.Modelling.StateDiagrams.DslPackage.StateChartsToolboxTab", @"@CommentToolboxItem;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", @"dorbevo.Modelling.StateDiagrams.DslPackage.CommentToolboxItem", @"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", @"CreateCommentF1Keyword", @"@CommentToolboxBitmap;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", 0xFF00FF)]
	// Provide items for StateCharts CommentSubject
	[ProvideStaticToolboxItem(@"dorbevo.Modelling.StateDiagrams.DslPackage.StateChartsToolboxTab", @"@CommentSubjectsToolboxItem;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", @"dorbevo.Modelling.StateDiagrams.DslPackage.CommentSubjectsToolboxItem", @"CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", @"ConnectCommentSubjectsF1Keyword", @"@CommentSubjectsToolboxBitmap;dorbevo.Modelling.StateDiagrams.Dsl.10.dll", 0xFF00FF)]
	/// <summary>
	/// StateDiagramsPackage package base.
	/// </summary>
	internal abstract class StateDiagramsPackageBase : ModelingPackage
	{
		#region Class data
		#endregion

		#region Helpers
		// Stays null until Initialize assigns it. CreateToolboxItems and GetToolboxItemData
		// dereference it without a check, so calling either earlier throws a
		// NullReferenceException.
		protected StateDiagramsToolboxHelper toolboxHelper;
		#endregion

		#region Constructor, Initialize, Dispose
		// The order of steps matters. Base setup comes first, the toolbox helper exists before any
		// toolbox query, and extensions are composed before the dynamic toolbox is set up.
		protected override void Initialize() 
		{
			// Runs the ModelingPackage setup before any helper or factory below is handed this
			// package.
			base.Initialize();
			
			// Created first so that the toolbox overrides further down have a helper to delegate
			// to.
			this.toolboxHelper = new StateDiagramsToolboxHelper(this);

			// The factory receives the package so the editors it creates can reach package
			// services.
			StateDiagramsEditorFactory editorFactory = new StateDiagramsEditorFactory(this);
			// Registering the factory with the shell is what lets the editor declared in the
			// attributes actually open ".tastate" files.
			base.RegisterEditorFactory(editorFactory);

			// Constructing the command set is not enough on its own; its commands become active
			// only through the explicit Initialize call on the next line.
			StateDiagramsCommandSet commandSet = new StateDiagramsCommandSet(this);
			commandSet.Initialize();

			// Add the state diagrams explorer
			base.AddToolWindow(typeof(StateDiagramsExplorerToolWindow));

			// Initialize extensibility.
			InitializeExtensions();

			// Use the toolboxHelper to set up the Dynamic toolbox, if it was enabled in the model.
			SetupDynamicToolbox();
		}

		/// <summary>
		/// Create the legacy tool boxes.
		/// </summary>
		protected override IList<ModelingToolboxItem> CreateToolboxItems()
		{
			// The helper alone decides which legacy toolbox items exist; the package adds none
			// itself.
			return this.toolboxHelper.CreateToolboxItems();
		}

		/// <summary>
		/// Return the data object for the given toolbox item ID.
		/// </summary>
		protected override object GetToolboxItemData(string itemId, DataFormats.Format format)
		{
			// The shell passes an item ID and clipboard format, and whatever the helper returns
			// goes back unchanged, including null for an unknown ID.
			return this.toolboxHelper.GetToolboxItemData(itemId, format);
		}

		/// <summary>
		/// Initialize the built-in extension enablement services
		/// </summary>
		private void InitializeExtensions()
		{
			// If the shared composition service is unavailable, command extensions are skipped
			// without an error and the rest of Initialize still runs.
			ICompositionService compositionService = ModelingCompositionContainer.CompositionService;
            // Reading CommandExtensionRegistrar here already creates the registrar through the
            // lazy getter. In this class it is therefore never null; only a derived override could
            // make the check fail.
            if (compositionService != null && this.CommandExtensionRegistrar != null)
            {
				// Preload the services
				compositionService.SatisfyImportsOnce(AttributedModelServices.CreatePart(this.CommandExtensionRegistrar));

				// Called after SatisfyImportsOnce, so the registrar's imported extensions are
				// already filled in when it initializes against this package.
				CommandExtensionRegistrar.Initialize(this);
			}
		}

		/// <summary>
		/// Gets the Command Extension Registrar object.
		/// </summary>
		/// <value>The CommandExtensionRegistrar.</value>
		protected virtual CommandExtensionRegistrar CommandExtensionRegistrar
		{
			// Virtual so that a derived package can supply a different registrar.
			// InitializeExtensions uses whatever this getter returns.
			get
			{
				// Lazily created once and cached. Without the cache, the composition call and the
				// Initialize call in InitializeExtensions would each get a fresh instance, and the
				// initialized registrar would have no imports.
				if (this.commandExtensionRegistrar == null)
				{
					// Hard-wires the state diagrams registrar whenever no override replaces this
					// getter.
					this.commandExtensionRegistrar = new StateDiagramsCommandExtensionRegistrar();
				}
				// Repeated reads return the same instance that was composed and initialized.
				return this.commandExtensionRegistrar;
			}
		}

		// Backing field for the lazy getter; null until the property is first read.
		private CommandExtensionRegistrar commandExtensionRegistrar;
		#endregion
	}
	#endregion
}
