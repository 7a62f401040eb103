/*
 * Visual Studio package that wires a template editor into the shell. It registers menu commands
 * whose visibility depends on licensing, an environment option and whether conflicting packages
 * are installed. It reacts to executed commands by running custom tools and smart-formatting
 * generated child files, and it runs custom tools for flagged templates when a project build
 * starts. It also saves and restores per-file collapsed outlining lines through the solution
 * user-options stream, storing paths relative to the solution. Dte and Instance are static and set
 * during construction and Initialize, and most handlers read them.
 */
namespace dorbevo.T4Editor.VSPackage
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using global::Support;
    using global::Kinds;
    using VSLangProj;
    using EnvDTE;
    using EnvDTE80;
    using global::T4Editor;
    using global::Resources;
    using global::Controls;
    using Microsoft.VisualStudio;
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;
    using Microsoft.VisualStudio.Text.Editor;
    using Microsoft.VisualStudio.Text.Outlining;
    using Microsoft.VisualStudio.Editor;
    using System.Linq;
    using Microsoft.VisualStudio.Text;
    using Microsoft.VisualStudio.TextManager.Interop;
    using Microsoft.VisualStudio.Utilities;
    using Microsoft.VisualStudio.ComponentModelHost;
    using System.ComponentModel.Design;
    using dorbevo.DebugHelper;
    using Microsoft.VisualStudio.TextTemplating;
    using Microsoft.VisualStudio.TextTemplating.VSHost;
    using Microsoft.VisualStudio.OLE.Interop;
    using DefGuidList = Microsoft.VisualStudio.Editor.DefGuidList;

    // Registration attributes read by the package registration tool. Arguments such as "#210" and
    // 210–214 are resource ids looked up in the package's managed resources. Only the General and
    // Editor option pages also have a profile attribute, so those two take part in settings import
    // and export.
    [PackageRegistrationAttribute(UseManagedResourcesOnly = true), //This attribute tells the registration utility (regpkg.exe) that this class needs to be registered as package.
DefaultRegistryRootAttribute("Software\\Microsoft\\VisualStudio\\10.0"),
InstalledProductRegistrationAttribute("#210", "#100", "2.2.0", IconResourceID = 400), //This attribute is used to register the informations needed to show the this package in the Help/About dialog of VS
ProvideToolWindowAttribute(typeof(TemplateGalleryToolWindow), Transient = true, Style = VsDockStyle.MDI),
ProvideMenuResourceAttribute("Menus.ctmenu", 1), // This attribute is needed to let the shell know that this package exposes some menus.
ProvideAutoLoadAttribute("{F1536EF8-92EC-443C-9ED7-FDADF150DA82}"),
    ProvideOptionPageAttribute(typeof(dorbevoOptionPage), "qualeNo", "General", 210, 211, true),
    ProvideOptionPageAttribute(typeof(T4ActivationOptionPage), "qualeNo", "License", 210, 212, true),
    ProvideOptionPageAttribute(typeof(T4CacheOptionPage), "qualeNo", "Cache", 210, 213, true),
     ProvideOptionPageAttribute(typeof(T4EditorOptionPage), "qualeNo", "Editor", 210, 214, true),
     ProvideProfileAttribute(typeof(dorbevoOptionPage), "qualeNo", "General", 210, 211, true),
     ProvideProfileAttribute(typeof(T4EditorOptionPage), "qualeNo", "Editor", 210, 214, true),

     ProvideDirectiveProcessorAttribute(typeof(QualeNoDirectiveProcessor), "QualeNo", "A directive processor for T4 Editor specific directives." ) ,
     ProvideService(typeof(IDorbevoService))
]
[Guid("78a4ede6-8f63-44f2-804e-65f770e709e1")]
    public partial class EditorPackage : Package, IDisposable, IVsShellPropertyEvents, IVsPersistSolutionOpts
    {
        // Set by the constructor so static helpers such as RaiseOptionsChanged can reach the
        // package object; it is null until the shell constructs the package, and a second
        // construction would replace it.
        internal static EditorPackage Instance;

        // DTE event objects are held in fields because an event source must stay referenced for
        // its handlers to keep firing.
        private BuildEvents _onBuildEvents;
        private DocumentEvents _onDocumentEvents;
        private CommandEvents _onCommandEvents;
        // Registered twice in Initialize, once per extender category; the two cookies are what
        // Dispose passes back to unregister, and a cookie of 0 means that registration did not
        // happen.
        private t4ExtenderProvider extenderProvider;
        private int extenderCookieAll;
        private int extenderCookieAspx;
        // Cookie from AdviseShellPropertyChanges, kept so OnShellPropertyChange can unadvise once
        // the shell has finished starting.
        private uint _shellCookie;

        // Maps a (package GUID, string) pair to whether that package is installed. Every flag
        // starts false and SetupInstallExtensions fills them in; afterwards any true value hides
        // most commands.
        internal static Dictionary<Tuple<Guid, string>, bool> ConflictingExtensions;

        // Scope and action of the build in progress. OnBuildBegin sets them and OnBuildDone clears
        // them to null, so null means no build is currently known.
        private vsBuildScope? buildScope;
        private vsBuildAction? buildAction;

        // Builds the fixed conflict list from resolved strings before any instance exists, so
        // handlers never find the dictionary null.
        static EditorPackage()
        {
            var extensions = new Dictionary<Tuple<Guid, string>, bool>();
            extensions.Add(new Tuple<Guid, string>(new Guid(StringResolver.ResolveString(101555)), StringResolver.ResolveString(101604)), false);
            extensions.Add(new Tuple<Guid, string>(new Guid(StringResolver.ResolveString(101629)), StringResolver.ResolveString(101678)), false);
            ConflictingExtensions = extensions;
        }

        public EditorPackage()
        {
            Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, StringResolver.ResolveString(99787), typeof(EditorPackage).ToString()));
            Instance = this;
        }

        internal static ITextTemplatingComponents COMPONENTS;

        #region Event Handling

        internal event Action OptionsChanged;
        // Copies the delegate into a local before the null check, so a subscriber removed in
        // between cannot cause a null invocation. It dereferences Instance, so it must not run
        // before the package has been constructed.
        internal static void RaiseOptionsChanged()
        {
            var handler = Instance.OptionsChanged;
            if (handler != null)
                handler();
        }

        // Callback subscribed in Initialize when DTE was not yet available. It waits for the
        // zombie property to become false, which means the shell has finished starting. It then
        // unadvises so no further property changes arrive and calls LoadExtensions. Any failure is
        // logged, and S_OK is still returned.
        int IVsShellPropertyEvents.OnShellPropertyChange(int propid, object var)
        {
            if (propid == (int)__VSSPROPID.VSSPROPID_Zombie)
            {
                // Only the transition out of the zombie state matters; a change into it is
                // ignored.
                if (!Convert.ToBoolean(var))
                {
                    try
                    {
                        IVsShell shellService = (IVsShell)GetService(typeof(SVsShell));
                        if (shellService != null)
                        {
                            shellService.UnadviseShellPropertyChanges(_shellCookie);
                        }
                        LoadExtensions();
                    }
                    catch (Exception ex)
                    {
                        AppDataLocation.Log(StringResolver.ResolveString(99881), new object[] { ex.Message });
                    }
                }
            }
            return VSConstants.S_OK;
        }

        // Runs after any DTE command completes and does nothing when unlicensed. Each branch
        // compares the command-set GUID, formatted with a resolved format string and upper-cased,
        // and the numeric id. Run Custom Tool formats the selected items. Command 331 of the
        // standard 97 set formats the active document and reruns the tools on its children.
        // Generate All Code formats every item matching the resolved name filter. Command 224
        // repeats the per-document work for each open document.
        private void OnAfterCommandExecute(string guid, int id, object customIn, object customOut)
        {
            if (!LicenseChecker.IsLicensed())
                return;

            if (guid == VSConstants.VSStd2K.ToString(StringResolver.ResolveString(99930)).ToUpper() && id == (int)VSConstants.VSStd2KCmdID.RUNCUSTOMTOOL)
            {
                DTE2 dte2 = (DTE2)Dte;
                // The Solution Explorer selection comes back as an object array. Only items whose
                // lower-cased name ends with one of the two resolved suffixes are formatted. A
                // node that is not a ProjectItem arrives as null and FormatGeneratedItems ignores
                // it.
                foreach (UIHierarchyItem item in (Array)dte2.ToolWindows.SolutionExplorer.SelectedItems)
                {
                    if (item.Name.ToLower().EndsWith(StringResolver.ResolveString(24752)) || item.Name.ToLower().EndsWith(StringResolver.ResolveString(24757)))
                        FormatGeneratedItems(item.Object as ProjectItem);
                }
            }
            else if (guid == VSConstants.GUID_VSStandardCommandSet97.ToString(StringResolver.ResolveString(99930)).ToUpper() && id == 331)
            {
                // The whole branch sits inside an empty catch, so a document without usable
                // project data or a failing custom tool is ignored silently.
                try
                {
                    if (Dte.ActiveDocument != null && Dte.ActiveDocument.ProjectItem != null)
                    {
                        if (Dte.ActiveDocument.Name.ToLower().EndsWith(StringResolver.ResolveString(24752)) || Dte.ActiveDocument.Name.ToLower().EndsWith(StringResolver.ResolveString(24757)))
                            FormatGeneratedItems(Dte.ActiveDocument.ProjectItem);
                        // Children are rerun whatever the active document's own suffix is;
                        // RunCustomToolOnChildren filters them by suffix itself.
                        if (Dte.ActiveDocument.ProjectItem.ProjectItems != null)
                            RunCustomToolOnChildren(Dte.ActiveDocument.ProjectItem);
                    }
                }
                catch
                {
                }
            }
            else if (guid == Microsoft.VisualStudio.TextTemplating.VSHost.CommandIds.GenerateAllCode.Guid.ToString(StringResolver.ResolveString(99930)).ToUpper() && id == Microsoft.VisualStudio.TextTemplating.VSHost.CommandIds.GenerateAllCode.ID)
            {
                // After Generate All Code has already regenerated the output, only formatting is
                // applied here; custom tools are not rerun.
                foreach (ProjectItem item in FindProjectItems(StringResolver.ResolveString(99935), null))
                    FormatGeneratedItems(item);
            }
            else if (guid == VSConstants.GUID_VSStandardCommandSet97.ToString(StringResolver.ResolveString(99930)).ToUpper() && id == 224)
            {
                // Each open document gets the same treatment as the active document in the 331
                // branch; documents not belonging to a project are skipped.
                foreach (Document document in Dte.Documents)
                {
                    if (document.ProjectItem != null)
                    {
                        if (document.Name.ToLower().EndsWith(StringResolver.ResolveString(24752)) || document.Name.ToLower().EndsWith(StringResolver.ResolveString(24757)))
                            FormatGeneratedItems(document.ProjectItem);
                    }
                    if (document.ProjectItem != null && document.ProjectItem.ProjectItems != null)
                        RunCustomToolOnChildren(document.ProjectItem);
                }
            }
        }

        // Runs the custom tool on each direct child whose name ends with one of the two resolved
        // suffixes, then formats that child's own generated items. Children whose automation
        // object is not a VSProjectItem are skipped, and only one level of nesting is visited.
        private void RunCustomToolOnChildren(ProjectItem parent)
        {
            foreach (ProjectItem child in parent.ProjectItems)
            {
                if (child.Name.ToLower().EndsWith(StringResolver.ResolveString(24752)) || child.Name.ToLower().EndsWith(StringResolver.ResolveString(24757)))
                {
                    var vsItem = child.Object as VSProjectItem;
                    if (vsItem != null)
                    {
                        vsItem.RunCustomTool();
                        FormatGeneratedItems(child);
                    }
                }
            }
        }

        // Smart-formats the files generated under a template item when the item's boolean
        // property, named by a resolved string, is true. Returns early on a null item or a missing
        // property bag. Each child is opened, formatted over its whole text and saved. A failure
        // on one child is written to an output pane and the loop moves on to the next.
        private void FormatGeneratedItems(ProjectItem item)
        {
            if (item == null)
                return;
            if (item.Properties == null)
                return;

            // Unboxing throws if the property value is not a bool, and that exception leaves this
            // method.
            bool formatEnabled = (bool)item.Properties.Item(StringResolver.ResolveString(99952)).Value;
            if (formatEnabled)
            {
                foreach (ProjectItem child in item.ProjectItems)
                {
                    try
                    {
                        Window window = child.Open(StringResolver.ResolveString(99981));
                        // Recorded before formatting, so a window that Open created only for this
                        // step is closed again afterwards, while one the user already had visible
                        // stays open.
                        bool wasVisible = window.Visible;
                        var dtcontent = child.Document.Object(StringResolver.ResolveString(100034)) as TextDocument;
                        if (dtcontent != null)
                        {
                            // SmartFormat over the range from the start point to the end point
                            // reformats the entire document.
                            dtcontent.StartPoint.CreateEditPoint().SmartFormat(dtcontent.EndPoint.CreateEditPoint());
                            child.Save(StringResolver.ResolveString(107));
                        }
                        // Closing with vsSaveChangesYes keeps any edits even when the Save above
                        // did not run because the document had no text object.
                        if (!wasVisible && window != null)
                            window.Close(vsSaveChanges.vsSaveChangesYes);
                    }
                    catch (Exception ex)
                    {
                        // The pane is looked up by a resolved GUID and name; the message is
                        // formatted with the child's name and the exception text.
                        IVsOutputWindowPane pane = GetOutputPane(new Guid(StringResolver.ResolveString(100051)), StringResolver.ResolveString(100104));
                        pane.OutputString(string.Format(StringResolver.ResolveString(100113), child.Name, ex.Message));
                    }
                }
            }
        }

        // Asks the shell whether each listed package is installed and stores the answer in its
        // flag. A flag stays unchanged when IsPackageInstalled returns anything other than S_OK.
        // Returns at once when no shell service is available.
        private void SetupInstallExtensions(IVsShell shellService)
        {
            if (shellService == null)
                return;

            // ToList takes a snapshot of the pairs, because assigning into the dictionary while
            // enumerating it directly would invalidate the enumerator.
            foreach (var extension in ConflictingExtensions.ToList())
            {
                Guid packageGuid = extension.Key.Item1;
                int installed = 0;
                if (shellService.IsPackageInstalled(ref packageGuid, out installed) == VSConstants.S_OK)
                {
                    ConflictingExtensions[extension.Key] = (installed != 0);
                }
            }
        }

        /// <summary>
        /// Initialization of the package; this method is called right after the package is sited, so this is the place
        /// where you can put all the initialization code that rely on services provided by VisualStudio.
        /// </summary>
        protected override void Initialize()
        {
            // base.Initialize runs first so that GetService and the menu command service are
            // available to the steps that follow.
            base.Initialize();
            var shellService = (IVsShell)GetService(typeof(IVsShell));

            // Conflict flags are filled before any command is registered, so the first status
            // queries already see them.
            SetupInstallExtensions(shellService);
            Dte = (EnvDTE.DTE)GetService(typeof(DTE));
            // DTE can be null while the shell is still starting. In that case loading the
            // extensions is deferred to OnShellPropertyChange through a property-change
            // subscription. If there is also no shell service, the situation is only logged.
            if (Dte == null)
            {
                if (shellService != null)
                {
                    shellService.AdviseShellPropertyChanges(this, out _shellCookie);
                }
                else
                {
                    AppDataLocation.Log(StringResolver.ResolveString(100736), new object[0]);
                }
            }
            else
            {
                LoadExtensions();
            }

            // Both registrations use the same provider object and the same resolved provider name
            // but different extender category strings, and each returns its own cookie.
            ObjectExtenders oes = (ObjectExtenders)GetService(typeof(ObjectExtenders));
            if (oes != null)
            {
                extenderProvider = new t4ExtenderProvider();
                extenderCookieAll = oes.RegisterExtenderProvider(StringResolver.ResolveString(97827), StringResolver.ResolveString(97814), extenderProvider, StringResolver.ResolveString(97814));
                extenderCookieAspx = oes.RegisterExtenderProvider(StringResolver.ResolveString(97880), StringResolver.ResolveString(97814), extenderProvider, StringResolver.ResolveString(97814));
            }
            // Add our command handlers for menu (commands must exist in the .vsct file)
            OleMenuCommandService mcs = GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
            // Every command except the last starts hidden and relies on its BeforeQueryStatus
            // handler to become visible. Several callbacks are registered twice, under an id below
            // 12289 and under one at 12289 or above. The status handlers use that boundary to
            // decide whether the environment option may hide the command.
            if (null != mcs)
            {
                OleMenuCommand menuItem;

                menuItem = new OleMenuCommand(ShowConflictingExtensions, new CommandID(EditorGuids.PackageGuid, 8192));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleConflictingExtensionsCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(OpenHelpPage, new CommandID(EditorGuids.PackageGuid, 8194));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(OpenProductPage, new CommandID(EditorGuids.PackageGuid, 8195));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(ShowToolWindow, new CommandID(EditorGuids.PackageGuid, 8193));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(PublishT4TemplateToGallery, new CommandID(EditorGuids.PackageGuid, 12290));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandlePublishCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(CollapseAll, new CommandID(EditorGuids.PackageGuid, 8196));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(ExpandAll, new CommandID(EditorGuids.PackageGuid, 8197));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(TemplateRunner.RunTemplateAndDebug, new CommandID(EditorGuids.PackageGuid, 8199));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(CustomToolRunner.OnRunCustomToolClicked, new CommandID(EditorGuids.PackageGuid, 8200));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(ShowT4ActivationOptionsCommand, new CommandID(EditorGuids.PackageGuid, 8198));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationOptionsCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(ShowT4EditorOptionsCommand, new CommandID(EditorGuids.PackageGuid, 8201));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(ShowToolWindow, new CommandID(EditorGuids.PackageGuid, 12289));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(CollapseAll, new CommandID(EditorGuids.PackageGuid, 12292));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(ExpandAll, new CommandID(EditorGuids.PackageGuid, 12293));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(TemplateRunner.RunTemplateAndDebug, new CommandID(EditorGuids.PackageGuid, 12295));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(CustomToolRunner.OnRunCustomToolClicked, new CommandID(EditorGuids.PackageGuid, 12296));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommand_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                menuItem = new OleMenuCommand(AddDependentTemplate, new CommandID(EditorGuids.PackageGuid, 16384));
                menuItem.Visible = false;
                menuItem.BeforeQueryStatus += HandleActivationandCacheWindowCommandOnNodeSelected_BeforeQueryStatus;
                mcs.AddCommand(menuItem);

                // The only command registered visible and without a status handler, so nothing
                // here ever hides it.
                menuItem = new OleMenuCommand(ShowToolWindow, new CommandID(EditorGuids.PackageGuid, 20480));
                menuItem.Visible = true;
                mcs.AddCommand(menuItem);
            }

        }

        // Service creator callback for IDorbevoService. It returns a new service built from the
        // global text templating components and their host, and null for any other requested type.
        // If the components are unavailable or construction throws, the error is logged and null
        // is returned.
        private object CreateAndInitializeDorbevoService(IServiceContainer container, Type serviceType)
        {
            if (serviceType == typeof(IDorbevoService))
            {
                try
                {
                    var textTemplate = Package.GetGlobalService(typeof(STextTemplating)) as ITextTemplatingComponents;
                    ITextTemplatingEngineHost host = textTemplate.Host;
                    return new DorbevoService(textTemplate, host);
                }
                catch (Exception ex)
                {
                    AppDataLocation.Log(StringResolver.ResolveString(100777), new object[] { ex.Message });
                }
            }
            return null;
        }

        // When a document whose name ends with one of three resolved suffixes closes, this finds
        // the first text view of its buffer and converts it to a WPF view. It then saves that
        // view's collapsed outlining lines under the document's full path. The view is removed
        // from the registry first, and lines are saved only if the view was registered, so each
        // view is saved at most once. All exceptions are swallowed and never reach the closing
        // event.
        private void OnDocumentClosing(Document document)
        {
            try
            {
                if (document != null && document.Name != null && (document.Name.ToLower().EndsWith(StringResolver.ResolveString(24752)) || document.Name.ToLower().EndsWith(StringResolver.ResolveString(24757)) || document.Name.ToLower().EndsWith(StringResolver.ResolveString(24762))))
                {
                    IVsRunningDocumentTable documentTable = (IVsRunningDocumentTable)GetService(typeof(SVsRunningDocumentTable));
                    IVsHierarchy hierarchy;
                    uint itemId;
                    IntPtr docData;
                    uint docCookie;
                    // RDT_NoLock looks the document up without taking a lock; docData comes back
                    // as an IUnknown pointer to the document's data object.
                    documentTable.FindAndLockDocument((uint)_VSRDTFLAGS.RDT_NoLock, document.FullName, out hierarchy, out itemId, out docData, out docCookie);
                    // Only document data that is a text buffer continues; other document kinds
                    // fall through without saving anything.
                    IVsTextBuffer textBuffer = Marshal.GetObjectForIUnknown(docData) as IVsTextBuffer;
                    if (textBuffer != null)
                    {
                        IVsTextManager vstxtmgr = (IVsTextManager)GetService(typeof(SVsTextManager));
                        IVsEnumTextViews enumViews;
                        IVsTextView[] views = new IVsTextView[1];
                        uint fetched = 0u;
                        vstxtmgr.EnumViews(textBuffer, out enumViews);
                        // Only the first view of the buffer is fetched. If the buffer has no
                        // views, fetched stays 0 and nothing is saved.
                        enumViews.Next(1u, views, ref fetched);
                        if (fetched == 1u)
                        {
                            var component = (IComponentModel)GetService(typeof(SComponentModel));
                            var adapter = component.GetService<IVsEditorAdaptersFactoryService>();
                            var outliningService = component.GetService<IOutliningManagerService>();
                            if (outliningService != null && adapter != null)
                            {
                                IWpfTextView textView = adapter.GetWpfTextView(views[0]);
                                if (textView != null && TextViewRegistry.OpenTextViews.Remove(textView))
                                    TextViewRegistry.SaveCollapsedLines(textView, document.FullName, outliningService);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // Saves collapsed lines for every registered open view. Views whose buffer has no
        // ITextDocument property, which supplies the file path, are skipped. WriteUserOptions
        // calls this first so the map it serializes reflects the current outlining.
        private void SaveOutliningStates()
        {
            if (TextViewRegistry.OpenTextViews != null && TextViewRegistry.OpenTextViews.Count > 0)
            {
                var component = (IComponentModel)GetService(typeof(SComponentModel));
                var outliningService = component.GetService<IOutliningManagerService>();
                if (component != null && outliningService != null)
                {
                    foreach (ITextView textView in TextViewRegistry.OpenTextViews)
                    {
                        ITextDocument textDocument = null;
                        if (textView.TextBuffer.Properties.TryGetProperty<ITextDocument>(typeof(ITextDocument), out textDocument))
                            TextViewRegistry.SaveCollapsedLines(textView, textDocument.FilePath, outliningService);
                    }
                }
            }
        }

        // Returns the outlining manager for the active text view and hands that view back through
        // CurrentTextView; it returns null when the text manager is unavailable. Passing 1 to
        // GetActiveView asks for the view that has focus.
        Microsoft.VisualStudio.Text.Outlining.IOutliningManager GetOutliningManager(out IWpfTextView CurrentTextView)
        {
            CurrentTextView = null;

            IVsTextView IVSTxtView = null;
            IVsTextManager vstxtmgr;

            vstxtmgr = (IVsTextManager)(base.GetService(typeof(SVsTextManager)));
            if (vstxtmgr != null)
            {
                int res = vstxtmgr.GetActiveView(1, null, out IVSTxtView);
                var component = (IComponentModel)GetService(typeof(SComponentModel));
                var adapter = component.GetService<IVsEditorAdaptersFactoryService>();
                CurrentTextView = adapter.GetWpfTextView(IVSTxtView);
                if (component != null)
                {
                    var outliningManager = component.GetService<IOutliningManagerService>();
                    if (outliningManager != null)
                        return outliningManager.GetOutliningManager((Microsoft.VisualStudio.Text.Editor.ITextView)CurrentTextView);
                }
            }

            return null;
        }


        // Collapses regions across the whole current snapshot whose collapsed text starts with one
        // resolved prefix, does not start with a second resolved prefix and ends with a resolved
        // suffix. All other regions are left as they are.
        void CollapseAll(object sender, EventArgs e)
        {
            Microsoft.VisualStudio.Text.Editor.IWpfTextView outputView = null;
            var CurrentTextView = GetOutliningManager(out outputView);
            if (CurrentTextView != null && outputView != null)
            {
                var var = CurrentTextView.GetAllRegions(new Microsoft.VisualStudio.Text.SnapshotSpan(outputView.TextBuffer.CurrentSnapshot, 0, outputView.TextBuffer.CurrentSnapshot.Length));
                foreach (var item in var)
                {
                    var collapsedForm = item.CollapsedForm as string;
                    if (collapsedForm != null && collapsedForm.StartsWith(StringResolver.ResolveString(14235)) && !collapsedForm.StartsWith(StringResolver.ResolveString(14358)) && collapsedForm.EndsWith(StringResolver.ResolveString(1321)))
                        CurrentTextView.TryCollapse(item);
                }

            }

        }

        // Expands collapsed regions with the same start and end markers as CollapseAll but without
        // its exclusion test, so a region that CollapseAll skips is still expanded if it was
        // collapsed by other means.
        void ExpandAll(object sender, EventArgs e)
        {
            Microsoft.VisualStudio.Text.Editor.IWpfTextView outputView = null;
            var CurrentTextView = GetOutliningManager(out outputView);
            if (CurrentTextView != null && outputView != null)
            {
                var var = CurrentTextView.GetCollapsedRegions(new Microsoft.VisualStudio.Text.SnapshotSpan(outputView.TextBuffer.CurrentSnapshot, 0, outputView.TextBuffer.CurrentSnapshot.Length));
                foreach (var item in var)
                {
                    var collapsedForm = item.CollapsedForm as string;
                    if (collapsedForm != null && collapsedForm.StartsWith(StringResolver.ResolveString(14235)) && collapsedForm.EndsWith(StringResolver.ResolveString(1321)))
                        CurrentTextView.Expand(item);
                }
            }
        }


        // Adds a new template file next to the single selected project item and nests it under
        // that item. The name is the selected file's name without extension, plus a resolved
        // suffix, a tag and a resolved extension. The file is created, added, opened, seeded with
        // the dependent_tt resource text at its start and saved. Nothing happens unless exactly
        // one item backed by exactly one file is selected, and failures are logged.
        void AddDependentTemplate(object sender, EventArgs e)
        {
            try
            {
                if (Dte.SelectedItems.Count == 1)
                {
                    var p = Dte.SelectedItems.Item(1).ProjectItem;

                    if (p != null && p.FileCount == 1)
                    {
                        var strTitle = Path.Combine(Path.GetDirectoryName(p.get_FileNames(0)), Path.GetFileNameWithoutExtension(p.get_FileNames(0)) + StringResolver.ResolveString(101123));
                        // Picks the first unused tag: the resolved initial tag first, then 1, 2
                        // and so on. Example: if the files with the initial tag and with tag 1
                        // already exist, the loop sets 1 and then 2, and the new file uses tag 2,
                        // leaving ix at 3.
                        int ix = 1;
                        var newdep = StringResolver.ResolveString(107);
                        while (System.IO.File.Exists(strTitle + newdep + StringResolver.ResolveString(24757)))
                        {
                            newdep = ix.ToString();
                            ix++;
                        }
                        // The file has to exist on disk before AddFromFile can add it to the
                        // project.
                        System.IO.File.WriteAllText(strTitle + newdep + StringResolver.ResolveString(24757), StringResolver.ResolveString(107));


                        // Adding to the selected item's own ProjectItems makes the new file a
                        // child of that item rather than a sibling.
                        var newTemplateFile = p.ProjectItems.AddFromFile(strTitle + newdep + StringResolver.ResolveString(24757));
                        newTemplateFile.Open(StringResolver.ResolveString(99828));

                        var dtcontent = newTemplateFile.Document.Object(StringResolver.ResolveString(100034)) as TextDocument;
                        if (dtcontent != null)
                        {
                            var dtStart = dtcontent.StartPoint.CreateEditPoint();
                            dtStart.Insert(LocalizedResources.dependent_tt);
                            newTemplateFile.Save(StringResolver.ResolveString(107));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppDataLocation.Log(StringResolver.ResolveString(101140), new object[] { ex.Message });
            }
        }

        // Sends the active view's full text to GalleryActions.CreateTemplate together with a file
        // path and a folder name. Does nothing unless there is an active WPF view whose buffer
        // content type name equals a resolved type name. Path and folder start at a resolved
        // default. The path is replaced when the buffer has a file, and the folder only when the
        // file's parent is a project item of the resolved kind.
        private void PublishT4TemplateToGallery(object sender, EventArgs e)
        {
            var IVSTxtView = GetActiveIWpfTextView();
            if (IVSTxtView == null)
                return;

            if (IVSTxtView.TextBuffer.ContentType.TypeName == StringResolver.ResolveString(1596))
            {
                string folderName = StringResolver.ResolveString(107);
                string filePath = StringResolver.ResolveString(107);
                ITextDocument textDocument;
                IVSTxtView.TextDataModel.DocumentBuffer.Properties.TryGetProperty<ITextDocument>(typeof(ITextDocument), out textDocument);
                if (textDocument != null && !string.IsNullOrWhiteSpace(textDocument.FilePath))
                {
                    filePath = textDocument.FilePath;
                    ProjectItem projectItem = Dte.Solution.FindProjectItem(textDocument.FilePath);
                    if (projectItem != null && projectItem.Collection.Parent is ProjectItem)
                    {
                        ProjectItem parentItem = projectItem.Collection.Parent as ProjectItem;
                        if (parentItem.Kind == StringResolver.ResolveString(101000))
                            folderName = parentItem.Name;
                    }
                }
                GalleryActions.CreateTemplate(IVSTxtView.TextBuffer.CurrentSnapshot.GetText(), filePath, folderName);
            }
        }

        /// <summary>
        /// This function is the callback used to execute a command when the a menu item is clicked.
        /// See the Initialize method to see how the menu item is associated to this function using
        /// the OleMenuCommandService service and the MenuCommand class.
        /// </summary>
        private void ShowT4ActivationOptionsCommand(object sender, EventArgs e)
        {
            ShowOptionPage(typeof(T4ActivationOptionPage));
        }

        private void ShowT4EditorOptionsCommand(object sender, EventArgs e)
        {
            ShowOptionPage(typeof(T4EditorOptionPage));
        }

        private void OpenHelpPage(object sender, EventArgs e)
        {
            Dte.ItemOperations.Navigate(StringResolver.ResolveString(100814), vsNavigateOptions.vsNavigateOptionsNewWindow);
        }

        private void OpenProductPage(object sender, EventArgs e)
        {
            Dte.ItemOperations.Navigate(StringResolver.ResolveString(100927), vsNavigateOptions.vsNavigateOptionsNewWindow);
        }

        // Returns the WPF view behind the focused legacy text view by reading its IWpfTextViewHost
        // from the view's user data. No active view, or any exception, yields null.
        private IWpfTextView GetActiveIWpfTextView()
        {
            IWpfTextView IVSTxtView = null;
            try
            {
                IVsTextManager vstxtmgr = (IVsTextManager)GetService(typeof(SVsTextManager));
                IVsTextView ppView;
                int res = vstxtmgr.GetActiveView(1, null, out ppView);
                IVsUserData userData = ppView as IVsUserData;
                if (userData != null)
                {
                    object pdataTextView;
                    Guid guid = DefGuidList.guidIWpfTextViewHost;
                    userData.GetData(ref guid, out pdataTextView);
                    IWpfTextViewHost textViewHost = (IWpfTextViewHost)pdataTextView;
                    IVSTxtView = textViewHost.TextView;
                }
            }
            catch
            {
            }
            return IVSTxtView;
        }

        // Shared by commands 8193, 12289 and 20480.
        private void ShowToolWindow(object sender, EventArgs e)
        {
            // Get the instance number 0 of this tool window. This window is single instance so this instance
            // is actually the only one.
            // The last flag is set to true so that if the tool window does not exists it will be created.
            ToolWindowPane window = this.FindToolWindow(typeof(TemplateGalleryToolWindow), 0, true);
            if ((null == window) || (null == window.Frame))
            {
                return;
            }
            IVsWindowFrame windowFrame = (IVsWindowFrame)window.Frame;
            windowFrame.Show();
        }

        // The command that opens this dialog is visible only while at least one conflict flag is
        // true.
        private void ShowConflictingExtensions(object sender, EventArgs e)
        {
            var dialog = new ConflictingExtensionsDialog();
            dialog.ShowModal();
        }

        // Shows the command exactly when any listed conflicting package is installed; an exception
        // while checking hides it.
        private void HandleConflictingExtensionsCommand_BeforeQueryStatus(object sender, EventArgs e)
        {
            var command = sender as OleMenuCommand;
            if (command != null)
            {
                try
                {
                    command.Visible = ConflictingExtensions.Any(extension => extension.Value);
                }
                catch
                {
                    command.Visible = false;
                }
            }
        }

        // Status handler for most editor commands. For ids below 12289, a boolean environment
        // option read through resolved category, page and property names can hide the command. Any
        // installed conflicting package also hides it, except for id 8195. The command is then
        // visible only if the active window is of a resolved kind and the active document's name
        // ends in one of three resolved suffixes. Example: id 8196 with the option false and one
        // conflict installed is hidden, while id 8195 in the same state stays visible.
        private void HandleActivationandCacheWindowCommand_BeforeQueryStatus(object sender, EventArgs e)
        {
            var command = sender as OleMenuCommand;
            if (command != null)
            {
                try
                {
                    bool hidden;
                    if (command.CommandID.ID < 12289)
                        hidden = (bool)Dte.get_Properties(StringResolver.ResolveString(501), StringResolver.ResolveString(526)).Item(StringResolver.ResolveString(101053)).Value;
                    else
                        hidden = false;

                    bool hasConflicts;
                    if (command.CommandID.ID != 8195)
                        hasConflicts = ConflictingExtensions.Any(extension => extension.Value);
                    else
                        hasConflicts = false;

                    hidden = hidden | hasConflicts;
                    command.Visible = !hidden && Dte.ActiveWindow.ObjectKind == StringResolver.ResolveString(101070) && Dte.ActiveDocument != null && (Dte.ActiveDocument.Name.ToLower().EndsWith(StringResolver.ResolveString(24752)) || Dte.ActiveDocument.Name.ToLower().EndsWith(StringResolver.ResolveString(24757)) || Dte.ActiveDocument.Name.ToLower().EndsWith(StringResolver.ResolveString(24762)));
                }
                catch
                {
                    command.Visible = false;
                }
            }
        }

        // Works like the handler above but has no conflict test. Being licensed hides the command,
        // so it appears only when unlicensed and a matching document is active.
        private void HandleActivationOptionsCommand_BeforeQueryStatus(object sender, EventArgs e)
        {
            var command = sender as OleMenuCommand;
            if (command != null)
            {
                try
                {
                    bool hidden;
                    if (command.CommandID.ID < 12289)
                        hidden = (bool)Dte.get_Properties(StringResolver.ResolveString(501), StringResolver.ResolveString(526)).Item(StringResolver.ResolveString(101053)).Value;
                    else
                        hidden = false;

                    // The |= means a valid license can add to the hidden state but never clear the
                    // option-based hiding.
                    hidden |= LicenseChecker.IsLicensed();
                    command.Visible = !hidden && Dte.ActiveWindow.ObjectKind == StringResolver.ResolveString(101070) && Dte.ActiveDocument != null && (Dte.ActiveDocument.Name.ToLower().EndsWith(StringResolver.ResolveString(24752)) || Dte.ActiveDocument.Name.ToLower().EndsWith(StringResolver.ResolveString(24757)) || Dte.ActiveDocument.Name.ToLower().EndsWith(StringResolver.ResolveString(24762)));
                }
                catch
                {
                    command.Visible = false;
                }
            }
        }

        // Shows the command when licensed and exactly one project item backed by a single file is
        // selected. The command starts hidden at registration, and this handler only ever turns it
        // on, returning early in every other case.
        private void HandleActivationandCacheWindowCommandOnNodeSelected_BeforeQueryStatus(object sender, EventArgs e)
        {
            var command = sender as OleMenuCommand;
            if (command == null)
                return;
            if (!LicenseChecker.IsLicensed())
                return;
            if (Dte.SelectedItems.Count != 1)
                return;

            ProjectItem projectItem = Dte.SelectedItems.Item(1).ProjectItem;
            if (projectItem != null && projectItem.FileCount == 1)
            {
                command.Supported = command.Visible = true;
            }
        }

        // Visible when a matching document is active and no conflicting package is installed.
        // Enabled only while the gallery client holds a user object, so the command can be visible
        // yet disabled.
        private void HandlePublishCommand_BeforeQueryStatus(object sender, EventArgs e)
        {
            var command = sender as OleMenuCommand;
            if (command != null)
            {
                try
                {
                    bool visible = false;
                    if (Dte.ActiveWindow.ObjectKind == StringResolver.ResolveString(101070) && Dte.ActiveDocument != null)
                    {
                        if (Dte.ActiveDocument.Name.ToLower().EndsWith(StringResolver.ResolveString(24752)) || Dte.ActiveDocument.Name.ToLower().EndsWith(StringResolver.ResolveString(24757)) || Dte.ActiveDocument.Name.ToLower().EndsWith(StringResolver.ResolveString(24762)))
                            visible = !ConflictingExtensions.Any(extension => extension.Value);
                    }
                    command.Visible = visible;
                    command.Enabled = dorbevo.TemplateGallery.Client.UserInformation.Instance.UserObject != null;
                }
                catch
                {
                    command.Visible = false;
                }
            }
        }

        #endregion

#region Build Events

        // Runs at the start of each project configuration build. A boolean environment option can
        // switch it off, and clean builds are skipped. Otherwise it finds items matching the
        // resolved name filter, with the project string as the second filter, and keeps those
        // whose resolved boolean property is true. It then runs each custom tool with logging,
        // framed by start and end lines in the output pane. All exceptions are swallowed, so none
        // reach the build event source.
        private void OnBuildProjConfigBegin(string project, string projectConfig, string platform, string solutionConfig)
        {
            try
            {
                bool disabled = (bool)Dte.get_Properties(StringResolver.ResolveString(501), StringResolver.ResolveString(526)).Item(StringResolver.ResolveString(100158)).Value;
                if (disabled)
                    return;

                // buildAction is null when no OnBuildBegin has been seen; null is not equal to
                // clean, so templates still run in that case.
                if (buildAction != vsBuildAction.vsBuildActionClean)
                {
                    // Where is deferred, so the property filter is evaluated by both Any and the
                    // foreach. An item lacking the property throws, and the outer catch ends the
                    // whole step.
                    var templates = FindProjectItems(StringResolver.ResolveString(99935), project).Where(item => (bool)item.Properties.Item(StringResolver.ResolveString(101518)).Value);
                    if (templates.Any())
                    {
                        IVsOutputWindowPane pane = GetOutputPane(new Guid(StringResolver.ResolveString(100051)), StringResolver.ResolveString(100104));
                        pane.OutputString(string.Format(StringResolver.ResolveString(100191), Path.GetDirectoryName(project)));
                        foreach (ProjectItem template in templates)
                            RunCustomToolLogged(pane, template);
                        pane.OutputString(string.Format(StringResolver.ResolveString(100312), Path.GetDirectoryName(project)));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnBuildDone(vsBuildScope scope, vsBuildAction action)
        {
            buildScope = null;
            buildAction = null;
        }

        private void OnBuildBegin(vsBuildScope scope, vsBuildAction action)
        {
            buildScope = scope;
            buildAction = action;
        }

        // When licensed, logs the item name and a resolved property value, runs the item's custom
        // tool and then logs success or the exception message. When unlicensed, it only logs a
        // message around the item name and does not run the tool.
        private void RunCustomToolLogged(IVsOutputWindowPane pane, ProjectItem item)
        {
            if (LicenseChecker.IsLicensed())
            {
                pane.OutputString(string.Format(StringResolver.ResolveString(100385), item.Name, item.Properties.Item(StringResolver.ResolveString(100442)).Value));
                try
                {
                    (item.Object as VSProjectItem).RunCustomTool();
                    pane.OutputString(StringResolver.ResolveString(100459));
                }
                catch (Exception ex)
                {
                    pane.OutputString(string.Format(StringResolver.ResolveString(100476), ex.Message));
                }
            }
            else
            {
                try
                {
                    pane.OutputString(StringResolver.ResolveString(100493) + item.Name + StringResolver.ResolveString(100558));
                }
                catch (Exception ex)
                {
                    pane.OutputString(string.Format(StringResolver.ResolveString(100476), ex.Message));
                }
            }
        }

        // Flattens the matching items of every project in the solution into one list, skipping
        // null projects and projects without an item collection. The filters are passed unchanged
        // to EnumerateProjectItems, and a solution with no projects gives an empty list.
        private List<ProjectItem> FindProjectItems(string nameFilter = null, string kindFilter = null)
        {
            var result = new List<ProjectItem>();
            foreach (Project project in Dte.Solution.Projects)
            {
                if (project != null && project.ProjectItems != null)
                    result.AddRange(EnumerateProjectItems(project.ProjectItems, nameFilter, kindFilter));
            }
            return result;
        }

        #endregion

        #region Dispose
        // Explicit IDisposable entry point that goes through the same disposal path the shell
        // uses.
        void IDisposable.Dispose()
        {
            Dispose(true);
        }

        // When disposing, deletes this process's two temporary files, releases the parser
        // dispatcher and unregisters both extender providers. base.Dispose runs in the finally
        // block with its own catch, so it is attempted even if the earlier steps throw, and its
        // own failure does not escape.
        protected override void Dispose(bool disposing)
        {
            try
            {
                System.Diagnostics.Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, StringResolver.ResolveString(101193), this.ToString()));
                if (disposing)
                {
                    try
                    {
                        // The names include the current process id, so only files belonging to
                        // this process are targeted; errors while deleting are ignored.
                        var filePrefix = StringResolver.ResolveString(101230) + System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
                        string tmpFile1 = Path.Combine(TemplateRunner.outputDirectory, filePrefix + StringResolver.ResolveString(101255));
                        string tmpFile2 = Path.Combine(TemplateRunner.outputDirectory, filePrefix + StringResolver.ResolveString(101264));
                        if (System.IO.File.Exists(tmpFile1))
                            System.IO.File.Delete(tmpFile1);
                        if (System.IO.File.Exists(tmpFile2))
                            System.IO.File.Delete(tmpFile2);
                    }
                    catch { }
                    ParserEnvironment.ReleaseDispatcher();
                    ObjectExtenders oes = (ObjectExtenders)GetService(typeof(ObjectExtenders));
                    if (oes != null)
                    {
                        // A cookie of 0 means that registration did not happen, because Initialize
                        // assigns the cookies only when ObjectExtenders was available.
                        if (extenderCookieAll != 0)
                        {
                            oes.UnregisterExtenderProvider(extenderCookieAll);
                        }
                        if (extenderCookieAspx != 0)
                        {
                            oes.UnregisterExtenderProvider(extenderCookieAspx);
                        }
                    }
                    // Tells the runtime no finalizer needs to run once explicit disposal has
                    // completed.
                    GC.SuppressFinalize(this);
                }
            }
            finally
            {
                try
                {
                    base.Dispose(disposing);
                }
                catch { }
            }
        }
        // Asks the solution persistence service to load this package's options under the resolved
        // key; the service calls back ReadUserOptions with the stream for that key.
        int IVsPersistSolutionOpts.LoadUserOptions(IVsSolutionPersistence pPersistence, uint grfLoadOpts)
        {
            pPersistence.LoadPackageUserOpts(this, StringResolver.ResolveString(101273));

            return VSConstants.S_OK;
        }

        // Counterpart of LoadUserOptions; the service calls back WriteUserOptions for the same
        // key.
        int IVsPersistSolutionOpts.SaveUserOptions(IVsSolutionPersistence pPersistence)
        {
            pPersistence.SavePackageUserOpts(this, StringResolver.ResolveString(101273));
            return VSConstants.S_OK;
        }

        // Reads the outlining map for the resolved key and installs it as
        // TextViewRegistry.BufferLineMap. The stream holds a 32-bit entry count, then for each
        // entry a length-prefixed string key, a 32-bit line count and that many 32-bit line
        // numbers. Relative keys are made absolute against the solution directory. If reading or
        // parsing fails, the error is logged and an empty map replaces the old one; other keys are
        // ignored.
        int IVsPersistSolutionOpts.ReadUserOptions(IStream pOptionsStream, string pszKey)
        {
            if (pszKey == StringResolver.ResolveString(101273))
            {
                Dictionary<string, List<int>> handledProjects = null;
                try
                {
                    //Read the Data
                    List<byte> buffer = new List<byte>();
                    // Reads in 100-byte chunks until the stream reports 0 bytes, and a short read
                    // adds only the bytes actually read. Example: a 230-byte stream gives reads of
                    // 100, 100, 30 and 0, collecting 230 bytes.
                    byte[] data = new byte[100];
                    uint count;
                    do
                    {
                        pOptionsStream.Read(data, (uint)data.Length, out count);
                        if (count == data.Length)
                            buffer.AddRange(data);
                        else
                            buffer.AddRange(data.Take((int)count));
                    } while (count > 0);
                    //Deserialize it
                    if (buffer.Count > 0)
                    {
                        using (MemoryStream memStream = new MemoryStream(buffer.ToArray()))
                        using (BinaryReader reader = new BinaryReader(memStream))
                        {
                            var info = new Dictionary<string, List<int>>();
                            // handledProjects is assigned only after every entry has been parsed,
                            // so a truncated stream leaves it null rather than half-filled.
                            int entryCount = reader.ReadInt32();
                            for (int i = 0; i < entryCount; i++)
                            {
                                string key = reader.ReadString();
                                int lineCount = reader.ReadInt32();
                                var lines = new List<int>();
                                for (int j = 0; j < lineCount; j++)
                                    lines.Add(reader.ReadInt32());
                                // A repeated key replaces the lines of the earlier entry.
                                info[key] = lines;
                            }
                            handledProjects = info;
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppDataLocation.Log(StringResolver.ResolveString(101314), new object[] { ex.Message });
                }
                //in case there was an error loading
                if (handledProjects == null)
                    handledProjects = new Dictionary<string, List<int>>();
                Dictionary<string, List<int>> newDic = new Dictionary<string, List<int>>();
                // Keys written by WriteUserOptions are relative to the solution. Combining them
                // with the solution directory restores full paths, for example key Sub\File.x with
                // the solution in folder D becomes D\Sub\File.x.
                string solutionPath = System.IO.Path.GetDirectoryName(Dte.Solution.FullName);
                foreach (string solution in handledProjects.Keys)
                {
                    var solutionToAdd = solution;
                    try
                    {
                        // A key that cannot be combined is logged and kept exactly as stored.
                        if (!Path.IsPathRooted(solution))
                            solutionToAdd = Path.Combine(solutionPath, solution);
                    }
                    catch (Exception ex)
                    {
                        AppDataLocation.Log(StringResolver.ResolveString(101355), new object[] { solution, ex.Message });
                    }
                    newDic.Add(solutionToAdd, handledProjects[solution]);
                }
                // Replaces the whole map, so entries loaded for a previous solution do not
                // survive.
                TextViewRegistry.BufferLineMap = newDic;
            }
            return VSConstants.S_OK;
        }

        // Writes the outlining map under the resolved key. Open views are saved first, then keys
        // are converted to paths relative to the solution file. The map is serialized in the
        // format ReadUserOptions parses. Errors are logged and nothing further is written.
        int IVsPersistSolutionOpts.WriteUserOptions(IStream pOptionsStream, string pszKey)
        {
            if (pszKey == StringResolver.ResolveString(101273))
            {
                try
                {
                    SaveOutliningStates();

                    string myKey = Dte.Solution.FullName;
                    Dictionary<string, List<int>> newDic = new Dictionary<string, List<int>>();
                    foreach (string solution in TextViewRegistry.BufferLineMap.Keys)
                    {
                        var relPath = solution;
                        try
                        {
                            // If MakeRelative fails, the problem is logged and the absolute key is
                            // written unchanged; ReadUserOptions keeps rooted keys as they are.
                            relPath = PackageUtilities.MakeRelative(myKey, solution);
                        }
                        catch (Exception ex)
                        {
                            AppDataLocation.Log(StringResolver.ResolveString(101420), new object[] { solution, ex.Message });
                        }
                        // Two keys that become the same relative path merge into one entry, with
                        // the later one winning.
                        newDic[relPath] = TextViewRegistry.BufferLineMap[solution];
                    }
                    byte[] buffer;
                    using (MemoryStream memStream = new MemoryStream())
                    using (BinaryWriter writer = new BinaryWriter(memStream))
                    {
                        writer.Write(newDic.Count);
                        foreach (var entry in newDic)
                        {
                            // A null line list is written as zero lines, so the counts the reader
                            // relies on stay aligned.
                            var lines = entry.Value ?? new List<int>();
                            writer.Write(entry.Key);
                            writer.Write(lines.Count);
                            foreach (int line in lines)
                                writer.Write(line);
                        }
                        // Flushing before ToArray ensures all of the writer's output is in the
                        // memory stream.
                        writer.Flush();
                        buffer = memStream.ToArray();
                    }
                    //write it into the stream
                    uint written = 0;
                    // The whole payload goes to the stream in a single write.
                    pOptionsStream.Write(buffer, (uint)buffer.Length, out written);
                }
                catch (Exception ex)
                {
                    AppDataLocation.Log(StringResolver.ResolveString(101477), new object[] { ex.Message });
                }
            }
            return VSConstants.S_OK;
        }
        #endregion

        // Shared DTE automation object assigned in Initialize. It is null before then and while
        // the shell is still starting, and most handlers and status queries read it.
        internal static EnvDTE.DTE Dte;
    }
}
