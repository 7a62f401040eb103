/*
 * Hosts the template gallery view in a tool window and copies the files of a consumed template
 * into the solution. The constructor builds the view and attaches a CodeDocument to its document
 * properties. It also wires the view's text-changed, new-document and consume events to handlers
 * of this class. On consume, the target ProjectItems collection comes from the Solution Explorer
 * selection. With nothing selected, it comes from the first active project or the first project
 * that has ProjectItems. Each file is then added as a copy, and per-file failures are written to
 * an output pane.
 */
using System;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using dorbevo.TemplateGallery.Client.WPF;
using EnvDTE;
using EnvDTE80;
using VSLangProj;
using dorbevo.T4Editor;
using dorbevo.T4Editor.VSPackage;
using Support;
using System.IO;

namespace Controls
{
    [Guid("8f167ce3-b6b9-446c-9c22-7da52a102d41")]
    internal partial class TemplateGalleryToolWindow : ToolWindowPane
    {
        ucMainView galleryView;
        public TemplateGalleryToolWindow()
            : base(null)
        {
            this.Caption = StringResolver.ResolveString(117012);

            this.BitmapResourceID = 400;

            // BitmapIndex is zero-based, so 1 picks the second image of bitmap resource 400.
            this.BitmapIndex = 1;

            // The view is kept in a field as well as set as Content.
            this.Content = galleryView = new ucMainView();
            ((ICodeDocument)galleryView.Document).Properties[StringResolver.ResolveString(56)] = new CodeDocument();

            ((ITextDocument)galleryView.Document).TextChanged += new EventHandler<TextSnapshotChangedEventArgs>(OnDocumentTextChanged);
            galleryView.NewDocumentCreated += new Action<IEditorDocument>(OnNewDocumentCreated);
            galleryView.ConsumeTemplateHandler += new Action<List<Tuple<string, string>>>(OnConsumeTemplate);

        }

        private void OnConsumeTemplate(List<Tuple<string, string>> files)
        {
            EnvDTE80.DTE2 dte = EditorPackage.Dte as EnvDTE80.DTE2;
            
            UIHierarchy solutionExplorer = dte.ToolWindows.SolutionExplorer;
            Array selectedItems = (Array)solutionExplorer.SelectedItems;            
            ProjectItems targetItems = null;

            if (selectedItems != null && selectedItems.Length > 0)
            {
                // A selected Project or ProjectItem ends the scan. A selected Solution sets the
                // first project that has ProjectItems but does not break, so a later selected item
                // can still replace that target.
                foreach (UIHierarchyItem selectedItem in selectedItems)
                {
                    if (selectedItem.Object is Project)
                    {
                        Project selectedProject = selectedItem.Object as Project;
                        targetItems = selectedProject.ProjectItems;

                        break;
                    }
                    else if (selectedItem.Object is ProjectItem)
                    {
                        ProjectItem selectedProjectItem = selectedItem.Object as ProjectItem;

                        // An item of the resolved kind receives the files inside itself. Any other
                        // item sends them to the collection that holds it, placing them beside it.
                        if (selectedProjectItem.Kind == StringResolver.ResolveString(117053))
                        {
                            targetItems = selectedProjectItem.ProjectItems;
                            break;
                        }
                        else
                        {
                            targetItems = selectedProjectItem.Collection;
                            break;
                        }
                    }
                    else if (selectedItem.Object is Solution) //is solution selected
                    {
                        // If no project has ProjectItems, targetItems stays null and the method
                        // returns without adding anything.
                        if (EditorPackage.Dte.Solution.Projects.Count > 0)
                        {
                            foreach (Project solutionProject in EditorPackage.Dte.Solution.Projects)
                            {
                                if (solutionProject != null && solutionProject.ProjectItems != null)
                                { targetItems = solutionProject.ProjectItems; break; }
                            }                            
                        }
                    }
                }
            }
            else //no selection
            {
                Project activeProject = null;
                // Only element 0 of ActiveSolutionProjects is used, and only if it casts to
                // Project. Otherwise the first project that has ProjectItems is taken.
                Array activeProjects = (Array)EditorPackage.Dte.ActiveSolutionProjects;

                if (activeProjects != null && activeProjects.Length > 0)
                    activeProject = activeProjects.GetValue(0) as Project;
                else
                {
                    //Test all projects
                    if (EditorPackage.Dte.Solution.Projects.Count > 0)
                    {
                        foreach (Project candidate in EditorPackage.Dte.Solution.Projects)
                        {
                            if (candidate != null && candidate.ProjectItems != null)
                            { activeProject = candidate; break; }

                        }
                    }
                }

                if (activeProject != null)
                {
                    targetItems = activeProject.ProjectItems;
                }
            }

            //no project found
            if (targetItems == null) return;

            // The comparer returns 1 whenever the left file's name equals the resolved name,
            // ignoring case, which pushes that file toward the end. Other pairs compare file names
            // with culture-sensitive CompareTo, so folders in Item1 don't affect the order.
            files.Sort(delegate(Tuple<string, string> left, Tuple<string, string> right)
            {
                return (Path.GetFileName(left.Item1).Equals(StringResolver.ResolveString(117096), StringComparison.OrdinalIgnoreCase))
                    ? 1 : Path.GetFileName(left.Item1).CompareTo(Path.GetFileName(right.Item1));
            });


            // Each file is copied in its own try block, so one failed copy doesn't stop the
            // remaining files.
            foreach (Tuple<string, string> file in files)
            {
                try
                {
                    targetItems.AddFromFileCopy(file.Item1);
                }
                catch (Exception ex)
                {
                    // The pane is looked up by its resolved name on each failure. The file name
                    // and error text are written only when a pane is returned.
                    OutputWindowPane outputPane = (dte.ToolWindows.OutputWindow.OutputWindowPanes.Item(StringResolver.ResolveString(117106)));
                    if (outputPane != null)
                        outputPane.OutputString(string.Format(StringResolver.ResolveString(117159), Path.GetFileName(file.Item1), ex.Message));
                }
            }
        }
    }
}
