/*
 * Visual Studio package base that registers and starts the component designer. Its attributes
 * register the editor factory for the .tacmpt extension, a .diagram file nested under each .tacmpt
 * file for two project system GUIDs, the explorer tool window tabbed with Solution Explorer, and a
 * static toolbox tab with seven items. When loaded, Initialize creates the editor factory, the
 * toolbox helper, the command set, the explorer window and the MEF command extensions, then sets
 * up the dynamic toolbox. Later toolbox requests from the host go through the toolbox helper
 * created there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Microsoft.VisualStudio.Shell.Interop;
using System.Runtime.InteropServices;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;

namespace dorbevo.Modelling.Components.DslPackage
{
	/// <summary>
	/// Visual Studio package that provides the hosting integration.
	/// </summary>
	[ProvideBindingPath]	// Definition dll needed for automation
	[ProvideRelatedFile(".tacmpt", ".diagram", ProjectSystem = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}", FileOptions = RelatedFileType.EmbeddedFileType)]
	[RegisterAsDslToolsEditor]
	[ComVisible(true)]
	[ProvideToolWindowVisibility(typeof(ComponentsDesignerExplorerToolWindow), "863db70f-45c4-461c-88bc-14578253ba26")]
	[ProvideXmlEditorChooserBlockSxSWithXmlEditor("ComponentsDesigner", typeof(ComponentsDesignerEditorFactory))]
	[ProvideStaticToolboxGroup("@ComponentsToolboxTab;dorbevo.Modelling.Components.Dsl.10.dll", "dorbevo.Modelling.Components.DslPackage.ComponentsToolboxTab")]
	[ProvideStaticToolboxItem("dorbevo.Modelling.Components.DslPackage.ComponentsToolboxTab", "@ComponentToolboxItem;dorbevo.Modelling.Components.Dsl.10.dll", "dorbevo.Modelling.Components.DslPackage.ComponentToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "CreateComponentF1Keyword", "@ComponentToolboxBitmap;dorbevo.Modelling.Components.Dsl.10.dll", 16711935)]
	[ProvideRelatedFile(".tacmpt", ".diagram", ProjectSystem = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}", FileOptions = RelatedFileType.EmbeddedFileType)]
	[DefaultRegistryRoot("Software\\Microsoft\\VisualStudio\\11.0")]
	[PackageRegistration(UseManagedResourcesOnly = true, RegisterUsing = RegistrationMethod.Assembly)]
	[ProvideToolWindow(typeof(ComponentsDesignerExplorerToolWindow), Style = VsDockStyle.Tabbed, Orientation = ToolWindowOrientation.Right, MultiInstances = false, Window = ToolWindowGuids.SolutionExplorer)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.Components.DslPackage.ComponentsToolboxTab", "@InPortToolboxItem;dorbevo.Modelling.Components.Dsl.10.dll", "dorbevo.Modelling.Components.DslPackage.InPortToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "CreateInPortF1Keyword", "@InPortToolboxBitmap;dorbevo.Modelling.Components.Dsl.10.dll", 16711935)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.Components.DslPackage.ComponentsToolboxTab", "@OutPortToolboxItem;dorbevo.Modelling.Components.Dsl.10.dll", "dorbevo.Modelling.Components.DslPackage.OutPortToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "CreateOutPortF1Keyword", "@OutPortToolboxBitmap;dorbevo.Modelling.Components.Dsl.10.dll", 16711935)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.Components.DslPackage.ComponentsToolboxTab", "@ConnectionToolboxItem;dorbevo.Modelling.Components.Dsl.10.dll", "dorbevo.Modelling.Components.DslPackage.ConnectionToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectAssociationF1Keyword", "@ConnectionToolboxBitmap;dorbevo.Modelling.Components.Dsl.10.dll", 16711935)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.Components.DslPackage.ComponentsToolboxTab", "@GeneralizationToolboxItem;dorbevo.Modelling.Components.Dsl.10.dll", "dorbevo.Modelling.Components.DslPackage.GeneralizationToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectGeneralizationF1Keyword", "@GeneralizationToolboxBitmap;dorbevo.Modelling.Components.Dsl.10.dll", 16711935)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.Components.DslPackage.ComponentsToolboxTab", "@CommentToolboxItem;dorbevo.Modelling.Components.Dsl.10.dll", "dorbevo.Modelling.Components.DslPackage.CommentToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectCommentF1Keyword", "@CommentToolboxBitmap;dorbevo.Modelling.Components.Dsl.10.dll", 16711935)]
	[ProvideStaticToolboxItem("dorbevo.Modelling.Components.DslPackage.ComponentsToolboxTab", "@CommentConnectorToolboxItem;dorbevo.Modelling.Components.Dsl.10.dll", "dorbevo.Modelling.Components.DslPackage.CommentConnectorToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectCommentsReferenceTypesF1Keyword", "@CommentConnectorToolboxBitmap;dorbevo.Modelling.Components.Dsl.10.dll", 16711935)]
	[ProvideEditorFactory(typeof(ComponentsDesignerEditorFactory), 103, TrustLevel = __VSEDITORTRUSTLEVEL.ETL_AlwaysTrusted)]
	[ProvideEditorExtension(typeof(ComponentsDesignerEditorFactory), ".tacmpt", 50)]
	[ProvideEditorLogicalView(typeof(ComponentsDesignerEditorFactory), VSConstants.LOGVIEWID.Designer_string)]
	abstract class ComponentsDesignerPackageBase : ModelingPackage
	{
		// Builds and serves the toolbox items. It stays null until Initialize runs, and both
		// toolbox overrides use it without a null check.
		protected ComponentsDesignerToolboxHelper toolboxHelper; // initialized in Initialize.
		// Backing field for the lazily created CommandExtensionRegistrar property.
		private CommandExtensionRegistrar commandExtensionRegistrar;

		#region Constructor and package setup.
        // base.Initialize runs first. The toolbox helper is assigned before SetupDynamicToolbox,
        // which comes last, so toolbox callbacks made from that point on find the helper in place.
        protected override void Initialize()
		{
            base.Initialize();
            // Makes the factory available to the host at run time; the attributes above only map
            // .tacmpt files to its GUID.
            this.RegisterEditorFactory(new ComponentsDesignerEditorFactory(this));
            toolboxHelper = new ComponentsDesignerToolboxHelper(this);
            // The command set is a local variable: only its Initialize call is needed, and this
            // class keeps no reference to it.
            ComponentsDesignerCommandSet commandSet = new ComponentsDesignerCommandSet(this);
			commandSet.Initialize();
            // Adds the explorer window, which ProvideToolWindow declares as single-instance.
            base.AddToolWindow(typeof(ComponentsDesignerExplorerToolWindow));
			// Does nothing when no MEF composition service is available.
			this.InitializeExtensions();
			this.SetupDynamicToolbox();
		}

		/// <summary>
		/// Implement the GetToolboxItemData() method required to support a dynamic toolbox
		/// </summary>
		/// <param name="itemId">This is the ID passed in to the ProvidesToolboxItemAttribute.</param>
		/// <param name="format">This is the format member from the DataFormats class</param>
		protected override object GetToolboxItemData(string itemId, System.Windows.Forms.DataFormats.Format format)
		{
			// Delegates entirely to the helper, so this override depends on Initialize having
			// assigned it.
			return this.toolboxHelper.GetToolboxItemData(itemId, format);
		}

		/// <summary>
		/// Creates an array of ModelingToolboxItem objects to use as the tools for the designer.
		/// </summary>
		/// <returns>An array of ToolboxItem objects</returns>
		protected override IList<ModelingToolboxItem> CreateToolboxItems()
		{
			// Debug.Fail shows the message only in DEBUG builds. The bare throw then rethrows the
			// same exception with its stack trace, so release builds see the error unchanged.
			try
			{
				return this.toolboxHelper.CreateToolboxItems();
			}
			catch (Exception ex)
			{
				// Added in case there are tool box XML configuration errors.
				System.Diagnostics.Debug.Fail(ex.Message);
				throw;
			}
		}

		#region Extensions initialization
		/// <summary>
		/// Initializes the extensions.
		/// </summary>
		private void InitializeExtensions()
		{
			// Shared MEF composition service of the modeling framework. It can be null, in which
			// case no command extensions load.
			var compositionService = ModelingCompositionContainer.CompositionService;
			if (compositionService != null)
			{
				// The property is virtual, so an override may return null; the base getter never
				// does.
				if (this.CommandExtensionRegistrar != null)
				{
					// Imports are satisfied first so that the registrar's imported extensions are
					// filled in before it is initialized with this package.
					compositionService.SatisfyImportsOnce(this.CommandExtensionRegistrar);
					// Reads the property again; the cached field returns the same instance unless
					// a subclass overrides the property.
					CommandExtensionRegistrar.Initialize(this);
				}
			}
		}

		/// <summary>
		/// Get the command extension registrar.
		/// </summary>
		protected virtual CommandExtensionRegistrar CommandExtensionRegistrar
		{
			get
			{
				// Created on first access and cached, so every later read returns the same
				// registrar.
				if (this.commandExtensionRegistrar == null)
				{
					this.commandExtensionRegistrar = new ExtensionEnablement.ComponentsDesignerCommandExtensionRegistrar();
				}
				return this.commandExtensionRegistrar;
			}
		}
		#endregion // Extensions initialization
		#endregion // Constructor and package setup.
	}
}
