/*
 * The package registers, through its attributes, the explorer tool window, a toolbox tab with its
 * items, and an editor factory for .taact files with a related .diagram file. When the shell loads
 * the package, Initialize wires things up in order: editor factory, toolbox helper, command set,
 * explorer tool window, command extensions and finally the dynamic toolbox. The two toolbox
 * overrides delegate to the helper stored in a field during Initialize. The command extension
 * registrar is created lazily by a virtual property, filled through MEF composition, and then
 * initialized with the package.
 */
#region Using directives

using System;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Runtime.InteropServices;
using dorbevo.Modelling.ActivityDiagram.ExtensionEnablement;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Base class of the package exposed by this assembly.
	/// </summary>
	[ComVisible(true)]
	[ProvideToolWindow(typeof(ActivityExplorerToolWindow), MultiInstances = false,
		Style = VsDockStyle.Tabbed, Orientation = ToolWindowOrientation.Right,
		Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[Microsoft.VisualStudio.Shell.ProvideBindingPath]
    [ProvideStaticToolboxGroup("@ActivityToolboxTab;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", "dorbevo.Modelling.ActivityDiagram.ActivityToolboxTab")]
    [ProvideStaticToolboxItem("dorbevo.Modelling.ActivityDiagram.ActivityToolboxTab", "@TaskToolboxItem;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", "dorbevo.Modelling.ActivityDiagram.TaskToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "CreateTaskF1Keyword", "@TaskToolboxBitmap;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", 16711935)]
    [ProvideStaticToolboxItem("dorbevo.Modelling.ActivityDiagram.ActivityToolboxTab", "@ActorToolboxItem;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", "dorbevo.Modelling.ActivityDiagram.ActorToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "Actor", "@ActorToolboxBitmap;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", 16711935)]
    [ProvideStaticToolboxItem("dorbevo.Modelling.ActivityDiagram.ActivityToolboxTab", "@StartPointToolboxItem;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", "dorbevo.Modelling.ActivityDiagram.StartPointToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "CreateStartStateF1Keyword", "@StartPointToolboxBitmap;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", 16711935)]
    [ProvideStaticToolboxItem("dorbevo.Modelling.ActivityDiagram.ActivityToolboxTab", "@EndPointToolboxItem;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", "dorbevo.Modelling.ActivityDiagram.EndPointToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "CreateFinalStateF1Keyword", "@EndPointToolboxBitmap;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", 16711935)]
    [ProvideStaticToolboxItem("dorbevo.Modelling.ActivityDiagram.ActivityToolboxTab", "@MergeBranchToolboxItem;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", "dorbevo.Modelling.ActivityDiagram.MergeBranchToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "CreateMergeBranchF1Keyword", "@MergeBranchToolboxBitmap;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", 16711935)]
    [ProvideStaticToolboxItem("dorbevo.Modelling.ActivityDiagram.ActivityToolboxTab", "@SynchronizationToolboxItem;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", "dorbevo.Modelling.ActivityDiagram.SynchronizationToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "Synchronization", "@SynchronizationToolboxBitmap;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", 16711935)]
    [ProvideStaticToolboxItem("dorbevo.Modelling.ActivityDiagram.ActivityToolboxTab", "@FlowToolboxItem;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", "dorbevo.Modelling.ActivityDiagram.FlowToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectFlowF1Keyword", "@FlowToolboxBitmap;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", 16711935)]
    [ProvideStaticToolboxItem("dorbevo.Modelling.ActivityDiagram.ActivityToolboxTab", "@ObjectInStateToolboxItem;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", "dorbevo.Modelling.ActivityDiagram.ObjectInStateToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "CreateObjectInStateF1Keyword", "@ObjectInStateToolboxBitmap;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", 16711935)]
    [ProvideStaticToolboxItem("dorbevo.Modelling.ActivityDiagram.ActivityToolboxTab", "@CommentToolboxItem;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", "dorbevo.Modelling.ActivityDiagram.CommentToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "CreateCommentF1Keyword", "@CommentToolboxBitmap;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", 16711935)]
    [ProvideStaticToolboxItem("dorbevo.Modelling.ActivityDiagram.ActivityToolboxTab", "@CommentSubjectsToolboxItem;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", "dorbevo.Modelling.ActivityDiagram.CommentSubjectsToolboxItem", "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS", "ConnectCommentSubjectsF1Keyword", "@CommentSubjectsToolboxBitmap;dorbevo.Modelling.ActivityDiagram.Dsl.10.dll", 16711935)]
    [ProvideRelatedFileAttribute(".taact", ".diagram", ProjectSystem = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}", FileOptions = RelatedFileType.FileName)]
    [ProvideRelatedFileAttribute(".taact", ".diagram", ProjectSystem = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}", FileOptions = RelatedFileType.FileName)]
    [ProvideEditorFactory(typeof(ActivityEditorFactory), 103, TrustLevel = __VSEDITORTRUSTLEVEL.ETL_AlwaysTrusted)]
    [ProvideEditorExtension(typeof(ActivityEditorFactory), ".taact", 50)]
	[ProvideXmlEditorChooserBlockSxSWithXmlEditor("Activity", typeof(ActivityEditorFactory))]
	[ProvideEditorLogicalViewAttribute(typeof(ActivityEditorFactory), "{7651A702-06E5-11D1-8EBD-00A0C90F26EA}")]
	[ProvideToolWindowVisibility(typeof(ActivityExplorerToolWindow), "13513209-fd58-4513-947d-2febe4ec5e2f")]
	[RegisterAsDslToolsEditorAttribute()]
    [PackageRegistration(UseManagedResourcesOnly = true, RegisterUsing = RegistrationMethod.Assembly)]
    [DefaultRegistryRoot("Software\\Microsoft\\VisualStudio\\11.0")] // We are loaded into the dev11 process (2010 is version 10.0)
    internal abstract partial class ActivityPackageBase : ModelingPackage
	{
        // Assigned only in Initialize; both toolbox overrides below read it, so calling them
        // before Initialize has run would throw a NullReferenceException on the null helper.
        protected ActivityToolboxHelper toolboxHelper;

        /// <summary>
        /// Extension registrar for commands.
        /// </summary>
        private CommandExtensionRegistrar commandExtensionRegistrar;

        /// <summary>
        /// Initializes the singleton for this package. Creates the editor factory, connects to service instances, and registers services.
        /// Called by the VS shell when the package is loaded. See <see cref="ModelingPackage.Initialize"/> for more details.
        /// </summary>
        protected override void Initialize()
        {
            // The base modeling package setup runs first, before any of this package's own
            // registrations.
            base.Initialize();

            // Add your ModelingEditorFactory instance(s) here - called when package is loaded
            ActivityEditorFactory editorFactory = new ActivityEditorFactory(this);
            // The factory opens documents by creating an ActivityDocData tagged with the factory's
            // own GUID and an ActivityDocView that shows the first ActivityDiagram in the diagram
            // partition.
            this.RegisterEditorFactory(editorFactory);

            // The package is passed to the helper as its service provider; the helper must exist
            // before any toolbox callback asks for items or item data.
            this.toolboxHelper = new ActivityToolboxHelper(this);

            // The command set also gets the package as its service provider, and its Initialize
            // call follows at once, so its commands are set up while the package loads.
            ActivityCommandSet commandSet = new ActivityCommandSet(this);
            commandSet.Initialize();

            // Add this statement if you need your ToolWindow to be available
            // initially. By default ToolWindows are not created until needed.
            AddToolWindow(typeof(ActivityExplorerToolWindow));

            // Extension enablement initialization
            this.InitializeExtensions();

            // This runs last, after the toolbox helper is assigned, so any toolbox callback it
            // triggers finds the helper in place.
            this.SetupDynamicToolbox();
        }

        /// <summary>
        /// See <see cref="ModelingPackage.CreateToolboxItems" />.
        /// </summary>
        protected override IList<ModelingToolboxItem> CreateToolboxItems()
        {
            try
            {
                // The call goes through the ActivityToolboxHelperBase type, and the list it
                // returns is handed back to the package base unchanged.
                return ((ActivityToolboxHelperBase)this.toolboxHelper).CreateToolboxItems();
            }
            catch (Exception)
            {
                // A bare throw passes the caught exception on with its original stack trace, so
                // callers see the same failure they would see without the try block.
                throw;
            }
        }

        /// <summary>
        /// See <see cref="ModelingPackage.GetToolboxItemData" />.
        /// </summary>
        protected override object GetToolboxItemData(string itemId, DataFormats.Format format)
        {
            // The item id and the clipboard format are passed through unchanged, and the helper's
            // result is returned as is.
            return ((ActivityToolboxHelperBase)this.toolboxHelper).GetToolboxItemData(itemId, format);
        }

        /// <summary>
        /// Composes and initializes the command extension registrar.
        /// </summary>
        private void InitializeExtensions()
        {
            // The composition service comes from a static container; when it is null, extension
            // setup is skipped entirely and the registrar is neither composed nor initialized.
            ICompositionService compositionService = ModelingCompositionContainer.CompositionService;
            // Because the extension step comes after the command set is initialized, a missing
            // composition service leaves the built-in commands working and only drops the
            // extensions.
            if (compositionService != null)
            {
                // Add in the command extensions into the container
                if (this.CommandExtensionRegistrar != null)
                {
                    // The registrar is wrapped as an attributed MEF part and its imports are
                    // filled once, so the Initialize call on the next line runs with those imports
                    // already set.
                    compositionService.SatisfyImportsOnce(AttributedModelServices.CreatePart(this.CommandExtensionRegistrar));

                    // The package itself is handed to the registrar, which lets it reach package
                    // services while registering command extensions.
                    this.CommandExtensionRegistrar.Initialize(this);
                }
            }
        }

        /// <summary>
        /// Provides an extension point for defining a command extension registrar for the package.
        /// </summary>
        protected virtual CommandExtensionRegistrar CommandExtensionRegistrar
        {
            // The property is virtual, so a derived package can return a different registrar; if
            // an override returns null, InitializeExtensions skips composition and initialization.
            get
            {
                // The first read creates the registrar; later reads return that same instance, so
                // the object composed in InitializeExtensions is the same one that is then
                // initialized.
                if (this.commandExtensionRegistrar == null)
                {
                    // The default registrar is the activity diagram's own command extension
                    // registrar from the ExtensionEnablement namespace.
                    this.commandExtensionRegistrar = new dorbevo.Modelling.ActivityDiagram.ExtensionEnablement.ActivityCommandExtensionRegistrar();
                }
                // The cached instance is returned on every read after the first.
                return this.commandExtensionRegistrar;
            }
        }
	}
}
