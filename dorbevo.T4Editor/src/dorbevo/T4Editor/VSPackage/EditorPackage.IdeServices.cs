namespace dorbevo.T4Editor.VSPackage
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using EnvDTE;
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.TextTemplating.VSHost;
    using dorbevo.DebugHelper;

    public partial class EditorPackage
    {
        /// <summary>
        /// Gets the IDE's text templating components, asked for on first use.
        /// </summary>
        internal static ITextTemplatingComponents TextTemplatingComponents
        {
            get
            {
                if (COMPONENTS == null)
                    COMPONENTS = Package.GetGlobalService(typeof(STextTemplating)) as ITextTemplatingComponents;
                return COMPONENTS;
            }
        }

        /// <summary>
        /// Runs once DTE exists: follows the build, document and command events, and offers the
        /// templating service of the debug helper.
        /// </summary>
        private void LoadExtensions()
        {
            if (Dte == null)
                Dte = (DTE)GetService(typeof(DTE));

            Events events = Dte.Events;
            _onBuildEvents = events.BuildEvents;
            _onBuildEvents.OnBuildBegin += OnBuildBegin;
            _onBuildEvents.OnBuildDone += OnBuildDone;
            _onBuildEvents.OnBuildProjConfigBegin += OnBuildProjConfigBegin;
            _onDocumentEvents = events.get_DocumentEvents(null);
            _onDocumentEvents.DocumentClosing += OnDocumentClosing;
            _onCommandEvents = events.get_CommandEvents("{00000000-0000-0000-0000-000000000000}", 0);
            _onCommandEvents.AfterExecute += OnAfterCommandExecute;

            ((IServiceContainer)this).AddService(typeof(IDorbevoService), CreateAndInitializeDorbevoService, true);
        }

        /// <summary>
        /// Walks the items and their children; an item is taken when its name ends with the name
        /// filter and, with a second filter, when its kind or its project's unique name equals it.
        /// </summary>
        private static IEnumerable<ProjectItem> EnumerateProjectItems(ProjectItems items, string nameFilter, string kindFilter)
        {
            foreach (ProjectItem item in items)
            {
                bool nameMatches = nameFilter == null || (item.Name != null && item.Name.EndsWith(nameFilter, StringComparison.OrdinalIgnoreCase));
                bool kindMatches = kindFilter == null || item.Kind == kindFilter || (item.ContainingProject != null && item.ContainingProject.UniqueName == kindFilter);
                if (nameMatches && kindMatches)
                    yield return item;
                if (item.ProjectItems != null)
                {
                    foreach (ProjectItem child in EnumerateProjectItems(item.ProjectItems, nameFilter, kindFilter))
                        yield return child;
                }
            }
        }
    }
}
