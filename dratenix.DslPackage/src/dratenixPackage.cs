using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Modeling.Shell;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dratenix.DslPackage
{
	/// <summary>
	/// dratenixPackage base class
	/// </summary>
	[ComVisible(true)]
	[RegisterAsDslToolsEditor]
	[DefaultRegistryRoot("Software\\Microsoft\\VisualStudio\\11.0")]
	[PackageRegistration(UseManagedResourcesOnly = true, RegisterUsing = RegistrationMethod.Assembly)]
	// Register the ToolWindow displaying the ModelExplorer.
	[ProvideToolWindow(typeof(dratenixExplorerToolWindow), Orientation = ToolWindowOrientation.Right, Style = VsDockStyle.Tabbed, Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}", MultiInstances = false)]
	[ProvideBindingPath]
	// Register the editor factory for the editor
	[ProvideEditorFactory(typeof(dratenixEditorFactory), 103, TrustLevel = __VSEDITORTRUSTLEVEL.ETL_AlwaysTrusted)]
	[ProvideEditorLogicalView(typeof(dratenixEditorFactory), "{7651A702-06E5-11D1-8EBD-00A0C90F26EA}")]
	[ProvideEditorExtension(typeof(dratenixEditorFactory), ".dratenix", 50)]
	[ProvideRelatedFile(".dratenix", ".diagram", ProjectSystem = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}", FileOptions = RelatedFileType.FileName)]
	[ProvideRelatedFile(".dratenix", ".diagram", ProjectSystem = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}", FileOptions = RelatedFileType.FileName)]
	[ProvideXmlEditorChooserBlockSxSWithXmlEditor("dratenix", typeof(dratenixEditorFactory))]
    [ProvideToolWindowVisibility(typeof(dratenixExplorerToolWindow), "1417b8fd-c9dc-48cd-85b1-b7ffd81eebb9")]
    // Register the static toolbox tab
    [ProvideStaticToolboxGroup("@Persistent Object ModelToolboxTab;dratenix.Dsl.10.dll", "dratenix.DslPackage.Persistent Object ModelToolboxTab")]
	// Register the static toolbox items
	[ProvideStaticToolboxItem("dratenix.DslPackage.Persistent Object ModelToolboxTab", "@PersistentRootObjectToolToolboxItem;dratenix.Dsl.10.dll", "dratenix.DslPackage.PersistentRootObjectToolToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "PersistentRootObjectF1Keyword", "@PersistentRootObjectToolToolboxBitmap;dratenix.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dratenix.DslPackage.Persistent Object ModelToolboxTab", "@PersistentObjectToolToolboxItem;dratenix.Dsl.10.dll", "dratenix.DslPackage.PersistentObjectToolToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "PersistentObjectF1Keyword", "@PersistentObjectToolToolboxBitmap;dratenix.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dratenix.DslPackage.Persistent Object ModelToolboxTab", "@PropertyToolboxItem;dratenix.Dsl.10.dll", "dratenix.DslPackage.PropertyToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "PropertyF1Keyword", "@PropertyToolboxBitmap;dratenix.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dratenix.DslPackage.Persistent Object ModelToolboxTab", "@MethodToolboxItem;dratenix.Dsl.10.dll", "dratenix.DslPackage.MethodToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "MethodF1Keyword", "@MethodToolboxBitmap;dratenix.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dratenix.DslPackage.Persistent Object ModelToolboxTab", "@AssociationToolboxItem;dratenix.Dsl.10.dll", "dratenix.DslPackage.AssociationToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectAssociationF1Keyword", "@AssociationToolboxBitmap;dratenix.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dratenix.DslPackage.Persistent Object ModelToolboxTab", "@ContainmentToolboxItem;dratenix.Dsl.10.dll", "dratenix.DslPackage.ContainmentToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ContainmentF1Keyword", "@ContainmentToolboxBitmap;dratenix.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dratenix.DslPackage.Persistent Object ModelToolboxTab", "@GeneralizationToolboxItem;dratenix.Dsl.10.dll", "dratenix.DslPackage.GeneralizationToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "GeneralizationF1Keyword", "@GeneralizationToolboxBitmap;dratenix.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dratenix.DslPackage.Persistent Object ModelToolboxTab", "@CommentToolboxItem;dratenix.Dsl.10.dll", "dratenix.DslPackage.CommentToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "CommentF1Keyword", "@CommentToolboxBitmap;dratenix.Dsl.10.dll", 0xFF00FF)]
	[ProvideStaticToolboxItem("dratenix.DslPackage.Persistent Object ModelToolboxTab", "@CommentLinkToolboxItem;dratenix.Dsl.10.dll", "dratenix.DslPackage.CommentLinkToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "CommentsReferenceTypesF1Keyword", "@CommentLinkToolboxBitmap;dratenix.Dsl.10.dll", 0xFF00FF)]
	internal abstract class dratenixPackageBase : ModelingPackage
	{
        // Created in Initialize before the dynamic toolbox is set up; the toolbox overrides below
        // rely on it being non-null.
        protected dratenix.Dsl.dratenixToolboxHelper toolboxHelper;

        #region CommandExtensionRegistrar
        /// <summary>
        /// Initialize. This where you should perform any extra initialization for your package.  
        /// </summary>
        protected override void Initialize()
        {
            // Call the base implementation
            base.Initialize();

            // Register new editor factory
            dratenixEditorFactory factory = new dratenixEditorFactory(this);
            // The factory is registered before anything else so files can open as soon as the
            // package is loaded.
            base.RegisterEditorFactory(factory);

            // The helper must exist before SetupDynamicToolbox runs, because that call reaches
            // CreateToolboxItems and GetToolboxItemData.
            this.toolboxHelper = new dratenix.Dsl.dratenixToolboxHelper(this);
            // Register Command set
            dratenixCommandSet commandSet = new dratenixCommandSet(this);
            // Command handlers are hooked up only after Initialize has been called.
            commandSet.Initialize();
            // Add custom editor tool windows
            this.AddToolWindow(typeof(dratenixExplorerToolWindow));

            // Merge Extensions
            this.InitializeExtensions();

            // Setup Dynamic ToolBox
            this.SetupDynamicToolbox();
        }

        /// <summary>
        /// Creates the items for the dynamic Toolbox. This method is called during
        /// package Initialize() to create all of the Toolbox items managed by this package.
        /// </summary>
        /// <returns>Array of tool items to for this package.</returns>
        protected override IList<ModelingToolboxItem> CreateToolboxItems()
        {
            // Delegates to the helper; a toolbox query arriving before Initialize would throw a
            // null reference.
            return this.toolboxHelper.CreateToolboxItems();
        }

        /// <summary>
        /// Gets the data object for the specified toolbox item id and data format.
        /// This method is invoked by the Editor.  If the data format is supported, the toolbox
        /// library should return the associated data object for the toolbox item the user
        /// has selected in the toolbox.
        /// </summary>
        /// <param name="itemId">The identifier of the selected toolbox item.</param>
        /// <param name="format">The data format being queried.</param>
        /// <returns>A data object or <code>null</code>.</returns>
        protected override object GetToolboxItemData(string itemId, System.Windows.Forms.DataFormats.Format format)
        {
            // Hands back the helper's data object for this item and format, or null when the
            // format is not supported.
            return this.toolboxHelper.GetToolboxItemData(itemId, format);
        }

        /// <summary>
        /// Initializes the extension MEF-Parts
        /// </summary>
        private void InitializeExtensions()
        {
            // Extensions are merged only when the shared modeling composition service exists;
            // without it, command extensions are skipped quietly.
            System.ComponentModel.Composition.ICompositionService compositionService = Microsoft.VisualStudio.Modeling.Shell.ModelingCompositionContainer.CompositionService;
            if (compositionService != null && this.CommandExtensionRegistrar != null)
            {
                // Imports are satisfied once, so extensions added to the catalog later are not
                // picked up until the package loads again.
                compositionService.SatisfyImportsOnce(System.ComponentModel.Composition.AttributedModelServices.CreatePart(
                    this.CommandExtensionRegistrar));
                this.CommandExtensionRegistrar.Initialize(this);
            }
        }

        // Created lazily on first access and reused afterwards.
        private Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement.CommandExtensionRegistrar commandExtensionRegistrar;
        /// <summary>
        /// Gets an instance of the specific extension registrar type needed for this DSL package.
        /// </summary>
        protected virtual Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement.CommandExtensionRegistrar CommandExtensionRegistrar
        {
            get 
            { 
                // Subclasses may override the property to supply a different registrar type.
                if(commandExtensionRegistrar == null)
                {
                    commandExtensionRegistrar = new dratenix.DslPackage.ExtensionEnablement.dratenixCommandExtensionRegistrar(); 
                }
                return commandExtensionRegistrar; 
            }
        }
        #endregion

	}

	/// <summary>
	/// dratenixPackage class
	/// </summary>
	[ProvideToolboxItems(2)]
	[Guid("ef60546c-c562-44bf-b1dd-623385858975")]
	[ProvideLoadKey("Standard", "1.0.0.0", "Example modelling tools persistent object diagrams", "Example Software Ltd", 1)]
	// Register the provider that locates the shared custom resource file for the menus
	[ProvideMenuResource("1000.ctmenu", 1)]
	// Register the directive processor
	[ProvideDirectiveProcessor(typeof(dratenix.Dsl.DorbevoPersistentObjectDiagramDirectiveProcessor), "DorbevoPersistentObjectDiagramDirectiveProcessor", "A directive processor that provides access to DorbevoPersistentObjectDiagram files")]
	internal sealed class dratenixPackage : dratenixPackageBase
	{
		/// <summary>
		/// Package entry point; all behavior and registration comes from the base class and the
		/// attributes.
		/// </summary>
		public dratenixPackage()
		{
		}
	}
}
