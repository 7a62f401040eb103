/*
 * Shows the template gallery as a category tree, a list of the selected category's templates and a
 * read-only editor with the selected template's text. Data comes from the shared GalleryModel
 * singleton. When it raises DataModelChanged, or when TemplateFilter changes, the tree is rebuilt:
 * either from the root categories or as one virtual category holding the templates that match the
 * filter. Choosing a category fills the list through a sorted collection view. Choosing a template
 * loads its text from the local cache, or fetches it asynchronously from the server and shows it
 * on the UI thread. Saving, dragging and adding files to a solution all look in the cache first,
 * then ask the server, and write only to paths that stay inside the cache directory.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using GalleryCache;
using dorbevo.TemplateGallery.ObjectModel.EF;

namespace dorbevo.TemplateGallery.Client.WPF
{
    /// <summary>
    /// Interaction logic for ucMainView.xaml
    /// </summary>
    public partial class ucMainView : UserControl, INotifyPropertyChanged
    {
        #region constructor
        public ucMainView()
        {
            InitializeComponent();

            // The shared converter resource gets PreSelectedCategory as its comparison target,
            // two-way, so XAML that uses this converter compares against the category this control
            // preselects. FindResource throws if the key is missing.
            EqualityToBoolConverter converter = this.FindResource("EqualityToBoolConverter") as EqualityToBoolConverter;
            converter.SetBinding(EqualityToBoolConverter.ComparisonTargetProperty, new Binding("PreSelectedCategory")
            {
                Source = this,
                Mode = BindingMode.TwoWay
            });

            this.SetUserInformation();

            // Fills the tree and the last-updated text once at start, because the event
            // subscription below only covers later changes.
            this.OnDataModelChanged();

            // The editor is only a viewer; template text reaches it through its Text property.
            syntaxEditor.Document.IsReadOnly = true;

            GalleryModel.Instance.DataModelChanged += this.OnDataModelChanged;
        }
        #endregion

        #region properties
        /// <summary>
        /// Exposes the viewer's document, not a copy.
        /// </summary>
        public QuaneniaSoftware.Text.IEditorDocument Document
        {
            get { return this.syntaxEditor.Document; }
        }

        /// <summary>
        /// Raised with the edit window's document before that window opens, so a subscriber can
        /// offer further includes.
        /// </summary>
        public event Action<QuaneniaSoftware.Text.IEditorDocument> NewDocumentCreated;

        /// <summary>
        /// Receives pairs of cached file path and target folder from OnAddToSolutionClick.
        /// </summary>
        public event Action<List<Tuple<string, string>>> ConsumeTemplateHandler;

        /// <summary>
        /// When true, the new and edit commands are disabled, and a double click accepts the host
        /// dialog instead of editing.
        /// </summary>
        public bool ReadOnly { get; set; }

        public string TemplateFilter
        {
            get { return (string)this.GetValue(TemplateFilterProperty); }
            set { this.SetValue(TemplateFilterProperty, value); }
        }

        /// <summary>
        /// A non-blank filter becomes a case-insensitive regular expression. If it is not valid
        /// pattern syntax, e.g. "c++", Regex throws ArgumentException and the text is escaped so it
        /// matches literally. Templates of all users whose name, input file type, template file
        /// info or UTF-8 decoded description match are collected into a new Category named after
        /// the filter. That category becomes the only tree root and the preselected category. A
        /// blank filter restores the normal tree.
        /// </summary>
        private static void TemplateFilterChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ucMainView userControl = d as ucMainView;
            var filterValue = e.NewValue as string;
            if (!string.IsNullOrWhiteSpace(filterValue))
            {
                Regex matcher;
                try
                {
                    matcher = new Regex(filterValue, RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
                }
                catch (ArgumentException)
                {
                    matcher = new Regex(Regex.Escape(filterValue), RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
                }

                // The query is deferred and is evaluated by the foreach below.
                var templateList = GalleryModel.Instance.Model.Users.SelectMany(u =>
                    u.Templates.Where(t =>
                        matcher.IsMatch(t.Name) ||
                            matcher.IsMatch(t.InputFileType) ||
                            matcher.IsMatch(t.TemplateFile.Info) ||
                            matcher.IsMatch(Encoding.UTF8.GetString(t.Description))
                        )
                    );

                // This category exists only for display; nothing here adds it to any user's
                // categories.
                Category virtualCategory = new Category
                {
                    Name = filterValue
                };
                foreach (var template in templateList)
                {
                    virtualCategory.Templates.Add(template);
                }

                userControl.PreSelectedCategory = virtualCategory;
                userControl.tvCategories.ItemsSource = new List<Category>() { virtualCategory };
            }
            else if (string.IsNullOrWhiteSpace(filterValue))
            {
                userControl.SetCategoriesToTreeView();
            }
        }

        /// <summary>
        /// Has no change callback; setting it acts only through the two-way binding on the
        /// converter's ComparisonTarget.
        /// </summary>
        public Category PreSelectedCategory
        {
            get { return (Category)this.GetValue(PreSelectedCategoryProperty); }
            set { this.SetValue(PreSelectedCategoryProperty, value); }
        }

        /// <summary>
        /// Lets XAML bind to the gallery. UpdateTemplates raises PropertyChanged for "Model" after
        /// a sync so such bindings read it again.
        /// </summary>
        public Gallery Model
        {
            get { return GalleryModel.Instance.Model; }
        }
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Template gallery operations

        #region New template
        private void NewTemplateCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Creating a template needs writable mode and credentials that resolved to a user
            // object.
            e.CanExecute = !ReadOnly && UserInformation.Instance.UserObject != null;
        }
        #endregion

        #region Edit template
        private void NewTemplateExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Opens an empty template window modally, owned by this control's window.
            winNewTemplate window = new winNewTemplate();
            window.Owner = Window.GetWindow(this);
            window.ShowDialog();
        }

        private void EditTemplateCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Editing needs the selected item to be a Template authored by the current user
            // object. The == comparison is reference equality unless the Author type overloads the
            // operator.
            e.CanExecute = !ReadOnly &&
                UserInformation.Instance.UserObject != null &&
                this.lvTemplates != null &&
                this.lvTemplates.SelectedItem is Template &&
                (this.lvTemplates.SelectedItem as Template).Author == UserInformation.Instance.UserObject;
        }

        private void EditTemplateExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var template = this.lvTemplates.SelectedItem as Template;
            if (template != null)
            {
                EditTemplate(template);
            }
        }

        private void EditTemplate(Template template)
        {
            // Shared by the edit command and the double-click handler.
            winNewTemplate window = new winNewTemplate(template);
            window.Owner = Window.GetWindow(this);

            // add document so that user can select additional includes
            if (this.NewDocumentCreated != null)
            {
                this.NewDocumentCreated(window.Document);
            }

            window.ShowDialog();
        }
        #endregion

        #region Templates double clicked
        /// <summary>
        /// Handles a double click on a list item; its sender is the ListViewItem, whose Content is
        /// the template.
        /// </summary>
        private void OnTemplateDoubleClicked(object sender, MouseButtonEventArgs e)
        {
            var item = (ListViewItem)sender;
            var selectedTemplate = item.Content as Template;
            // close window
            if (ReadOnly)
            {
                // In read-only mode the control acts as a picker: a double click accepts the host
                // dialog.
                Window.GetWindow(this).DialogResult = true;
                Window.GetWindow(this).Close();
            }
            else if (UserInformation.Instance.UserObject != null &&
                selectedTemplate != null &&
                selectedTemplate.Author == UserInformation.Instance.UserObject)
            {
                EditTemplate(selectedTemplate);
            }
        }
        #endregion

        #region Update templates
        private void UpdateTemplatesExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.UpdateTemplates();
        }
        #endregion

        #region Clear search text
        private void ClearSearchText(object sender, MouseButtonEventArgs e)
        {
            // The sender sits inside the search TextBox's control template, so its TemplatedParent
            // is that TextBox.
            FrameworkElement fe = sender as FrameworkElement;
            TextBox txtSearch = fe.TemplatedParent as TextBox;
            txtSearch.Text = "";
        }
        #endregion
        #endregion

        #region Event handlers
        #region Various methods
        private void OnT4HowClick(object sender, RoutedEventArgs e)
        {
            // Opens the help page in the system's default handler for the address.
            Process.Start("http://template-help.example/how.html");
        }

        private void OnForumClick(object sender, RoutedEventArgs e)
        {
            // Opens the forum page the same way.
            Process.Start("http://template-help.example/forum");
        }

        private void OnSetCredentialsClick(object sender, RoutedEventArgs e)
        {
            winSetCredentials window = new winSetCredentials();
            window.Owner = Window.GetWindow(this);
            // The user label is refreshed only when the credentials dialog returns true.
            if (window.ShowDialog() == true)
            {
                this.SetUserInformation();
            }
        }

        private void OnRequestCustomTemplateClick(object sender, RoutedEventArgs e)
        {
            winRequestTemplate window = new winRequestTemplate();
            window.Owner = Window.GetWindow(this);
            window.ShowDialog();
        }

        /// <summary>
        /// Rebuilds the tree by calling the filter callback directly, with the current filter as
        /// both old and new value. An active filter is thus re-applied to the fresh model, and a
        /// blank one reloads the root categories.
        /// </summary>
        private void OnDataModelChanged()
        {
            this.tbxLastUpdated.Text = string.Format("Template gallery last updated: {0}",
                GalleryModel.Instance.LastWriteTime.HasValue ? GalleryModel.Instance.LastWriteTime.Value.ToString("G") : "(Unknown)");
            TemplateFilterChangedCallback(this, new DependencyPropertyChangedEventArgs(
                ucMainView.TemplateFilterProperty, this.TemplateFilter, this.TemplateFilter));
        }

        /// <summary>
        /// The sync runs synchronously on the UI thread under a wait cursor. The cursor is restored
        /// before either message box appears. Any exception from the sync is shown as its message.
        /// </summary>
        private void UpdateTemplates()
        {
            var cursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.Wait;
                GalleryModel.Instance.SyncWithServer();
                if (this.PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Model"));
                }
                this.Cursor = cursor;
                MessageBox.Show(Window.GetWindow(this), "Templates successfully updated.", "Template Gallery", MessageBoxButton.OK, MessageBoxImage.Information);

            }
            catch (Exception ex)
            {
                this.Cursor = cursor;
                MessageBox.Show(Window.GetWindow(this), ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void SetCategoriesToTreeView()
        {
            // Only root categories of all users are listed, ordered by name. Children appear
            // through SubCategories in the item template.
            var categories = GalleryModel.Instance.Model.Users.SelectMany(u => u.CreatedCategories.Where(c => c.ParentCategory == null)).OrderBy(c => c.Name);
            // Keeps the selection across a reload by looking up the category with the same Id
            // among all categories of the refreshed model, child categories included. A missing Id
            // gives null. With no selection, the first root category by name is preselected.
            Category selectedCategroy = this.tvCategories.SelectedItem as Category;
            if (selectedCategroy == null)
            {
                this.PreSelectedCategory = categories.FirstOrDefault();
            }
            else
            {
                this.PreSelectedCategory = GalleryModel.Instance.Model.Users.SelectMany(u => u.CreatedCategories).FirstOrDefault(c => c.Id == selectedCategroy.Id);
            }
            // The tree enumerates the ordered query itself when it generates items.
            this.tvCategories.ItemsSource = categories;
        }

        private void SetUserInformation()
        {
            this.tbxUser.Text = string.Format("User: {0}",
                string.IsNullOrWhiteSpace(UserInformation.Instance.Login) ?
                    "(No credentials supplied)" :
                    UserInformation.Instance.Login);
        }

        private void SelectedCategoryChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A column sort from the previous category is dropped together with its header arrow,
            // since the new list gets its own view.
            if (this.currentSortColumn != null)
            {
                SortAdorner currentAdorner = this.currentAdorner;
                AdornerLayer.GetAdornerLayer(currentAdorner).Remove(currentAdorner);
                this.currentAdorner = null;
                this.currentSortColumn = null;
            }
            ICollectionView view = null;
            if (this.tvCategories.SelectedItem != null)
            {
                var list = (this.tvCategories.SelectedItem as Category).Templates;
                if (list != null)
                {
                    // The default view belongs to the collection and is reused on later visits, so
                    // old sort descriptions are cleared before sorting by Name ascending.
                    view = CollectionViewSource.GetDefaultView(list);
                    view.SortDescriptions.Clear();
                    view.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
                    if (list.Count > 0)
                    {
                        // Moving to the first template lets its text show at once. An empty list
                        // or no selected category leaves the view current on nothing, or leaves
                        // the list with no source.
                        view.MoveCurrentToFirst();
                    }
                }
            }
            this.lvTemplates.ItemsSource = view;
            if (view != null)
            {
                this.lvTemplates.SelectedItem = view.CurrentItem;
            }
        }

        private void TreeviewPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            TreeViewItem item = sender as TreeViewItem;
            if (item != null)
            {
                // Selects the tree item under a right click first, so context-menu actions apply
                // to that item.
                item.IsSelected = true;
            }
        }

        private void SelectedTemplateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var selectedItem = e.AddedItems[0] as Template;
                string templateText;
                if (selectedItem != null)
                {
                    // Cached text is shown right away; on a cache miss the file is fetched
                    // asynchronously.
                    if ((templateText = GalleryModel.Instance.GetTemplateText(selectedItem.TemplateFile.Id)) != null)
                    {
                        this.syntaxEditor.Text = templateText;
                    }
                    else
                    {
                        // The callback caches the data, then posts OnTemplateFileLoaded to the
                        // dispatcher rather than touching the editor itself. A null or empty
                        // response leaves the editor unchanged.
                        GalleryManagerService.Instance.Client.GetFileContentAsync(selectedItem.TemplateFile.Id,   
                                zippedData =>
                            {
                                if (zippedData != null &&
                                    zippedData.Data.Length > 0)
                                {
                                    GalleryModel.Instance.SaveZippedData(zippedData, true);
                                    this.Dispatcher.BeginInvoke((Action<ZippedData>)OnTemplateFileLoaded, DispatcherPriority.DataBind, zippedData);
                                }
                            });
                    }
                }
            }
            else
            {
                // Clearing the selection empties the viewer.
                this.syntaxEditor.Text = "";
            }
        }

        /// <summary>
        /// The user may pick another template while a download runs. Text is shown only if the
        /// loaded file's Id still matches the currently selected template's file, and it is read
        /// back from the cache saved just before.
        /// </summary>
        private void OnTemplateFileLoaded(ZippedData data)
        {
            var item = this.lvTemplates.SelectedItem;
            if (item != null)
            {
                var template = item as Template;
                if (data.Id == template.TemplateFile.Id)
                {
                    syntaxEditor.Text = GalleryModel.Instance.GetTemplateText(data.Id);
                }
            }
        }

        /// <summary>
        /// The header's Tag holds the property name to sort by. Only one sort description and one
        /// arrow adorner exist at a time. Clicking the same header while its arrow shows ascending
        /// switches to descending; any other click sorts ascending. Example: Name clicked three
        /// times gives ascending, descending, ascending.
        /// </summary>
        private void SortTemplatesClick(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader columnHeader = sender as GridViewColumnHeader;
            if (this.currentSortColumn != null)
            {
                SortAdorner currentAdorner = this.currentAdorner;
                AdornerLayer.GetAdornerLayer(currentAdorner).Remove(currentAdorner);
                (this.lvTemplates.ItemsSource as ICollectionView).SortDescriptions.Clear();
            }
            string propertyName = columnHeader.Tag.ToString();
            ListSortDirection direction = ListSortDirection.Ascending;
            if ((this.currentSortColumn == columnHeader) && (this.currentAdorner.Direction == direction))
            {
                direction = ListSortDirection.Descending;
            }
            this.currentSortColumn = columnHeader;
            this.currentAdorner = new SortAdorner(this.currentSortColumn, direction);
            AdornerLayer.GetAdornerLayer(this.currentSortColumn).Add(this.currentAdorner);
            (this.lvTemplates.ItemsSource as ICollectionView).SortDescriptions.Add(new SortDescription(propertyName, direction));
        }

        private void SaveAttachedFile(object sender, RoutedEventArgs e)
        {
            // The sender's data context is an attached File; its name becomes the suggested file
            // name.
            FrameworkElement fe = sender as FrameworkElement;
            var file = fe.DataContext as File;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = file.FileName;
            if (saveFileDialog.ShowDialog() == true)
            {
                // Content comes from the cache first. If it is missing, it is fetched
                // synchronously, stored, and read back from the cache. If it still cannot be read,
                // an error is shown and nothing is written.
                var fileContent = GalleryModel.Instance.GetUnzippedBytes(file.Id);
                if (fileContent == null)
                {
                    var zippedData = GalleryManagerService.Instance.Client.GetFileContent(file.Id);
                    if (zippedData != null)
                    {
                        GalleryModel.Instance.SaveZippedData(zippedData, true);
                    }
                    fileContent = GalleryModel.Instance.GetUnzippedBytes(file.Id);
                }
                if (fileContent == null)
                {
                    MessageBox.Show(Window.GetWindow(this), "The file content could not be retrieved", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                System.IO.File.WriteAllBytes(saveFileDialog.FileName, fileContent);
            }
        }

        private void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            // Focuses the tree item of the selected category; if no container exists for it, the
            // cast yields null.
            FocusManager.SetFocusedElement(Window.GetWindow(this), tvCategories.ItemContainerGenerator.ContainerFromItem(tvCategories.SelectedItem) as IInputElement);
        }

        private void LeftMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Records where the left press started, relative to the window root, for the drag
            // threshold below.
            this.lastLeftMouseDownPoint = e.GetPosition(null);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point currentPosition = e.GetPosition(null);

                Vector diff = this.lastLeftMouseDownPoint - currentPosition;

                // Dragging starts once the pointer moves past the system minimum drag distance on
                // either axis. For example, with a minimum of 4, a 5-pixel horizontal move starts
                // a drag.
                if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {

                    // Get the dragged element
                    FrameworkElement fe = e.OriginalSource as FrameworkElement;
                    if (fe != null)
                    {
                        // The element under the pointer may hold a File directly or a Template, in
                        // which case its template file is dragged.
                        File file = fe.DataContext as File;
                        if (file == null)
                        {
                            var template = fe.DataContext as Template;
                            if (template != null)
                            {
                                file = template.TemplateFile;
                            }
                        }
                        if (file != null)
                        {
                            if (!System.IO.Directory.Exists(GalleryModel.Instance.CachePath))
                            {
                                System.IO.Directory.CreateDirectory(GalleryModel.Instance.CachePath);
                            }
                            // A null path means an empty name or a name that resolves outside the
                            // cache directory, so no drag starts.
                            string filePath = GetCacheFilePath(file.FileName);
                            if (filePath == null)
                            {
                                return;
                            }
                            // A file already present in the cache is reused as it is.
                            if (!System.IO.File.Exists(filePath))
                            {
                                // Write file only if it does not exist
                                byte[] fileContent = GalleryModel.Instance.GetUnzippedBytes(file.Id);
                                if (fileContent != null)
                                {
                                    System.IO.File.WriteAllBytes(filePath, fileContent);
                                }
                                else
                                {
                                    var zippedData = GalleryManagerService.Instance.Client.GetFileContent(file.Id);
                                    if (zippedData != null)
                                    {
                                        GalleryModel.Instance.SaveZippedData(zippedData, true);
                                    }
                                    var content = GalleryModel.Instance.GetUnzippedBytes(file.Id);
                                    if (content == null)
                                    {
                                        return;
                                    }
                                    System.IO.File.WriteAllBytes(filePath, content);
                                }
                            }

                            // A file drop list with the single cached path lets drop targets such
                            // as the shell receive a copy of the file.
                            DataObject data = new DataObject();
                            StringCollection paths = new StringCollection();

                            paths.Add(filePath);
                            data.SetFileDropList(paths);

                            DragDrop.DoDragDrop(sender as DependencyObject, data, DragDropEffects.Copy);
                        }
                    }
                }
            }
        }

        private void OnAddToSolutionClick(object sender, RoutedEventArgs e)
        {
            var template = this.lvTemplates.SelectedItem as Template;

            AddToSolutionDialog dialog = new AddToSolutionDialog();
            dialog.Owner = Window.GetWindow(this);
            dialog.T4Template = template;
            var result = dialog.ShowDialog();
            // SelectedFiles maps each chosen File to its target folder. Nothing happens when the
            // dialog is cancelled or nothing is selected.
            if (result == true && dialog.SelectedFiles.Count > 0)
            {
                List<Tuple<string, string>> fileFolderCouples = new List<Tuple<string, string>>();
                if (!System.IO.Directory.Exists(GalleryModel.Instance.CachePath))
                {
                    System.IO.Directory.CreateDirectory(GalleryModel.Instance.CachePath);
                }
                foreach (var fileFolderCouple in dialog.SelectedFiles)
                {
                    // Each file goes through the same cache-then-server path as dragging. Files
                    // with a rejected path or unobtainable content are skipped, so the handler may
                    // get fewer pairs than were selected.
                    var filePath = GetCacheFilePath(fileFolderCouple.Key.FileName);
                    if (filePath == null)
                    {
                        continue;
                    }
                    if (!System.IO.File.Exists(filePath))
                    {
                        // Write file only if it does not exist
                        byte[] fileContent = GalleryModel.Instance.GetUnzippedBytes(fileFolderCouple.Key.Id);
                        if (fileContent != null)
                        {
                            System.IO.File.WriteAllBytes(filePath, fileContent);
                        }
                        else
                        {
                            var zippedData = GalleryManagerService.Instance.Client.GetFileContent(fileFolderCouple.Key.Id);
                            if (zippedData != null)
                            {
                                GalleryModel.Instance.SaveZippedData(zippedData, true);
                            }
                            fileContent = GalleryModel.Instance.GetUnzippedBytes(fileFolderCouple.Key.Id);
                            if (fileContent == null)
                            {
                                continue;
                            }
                            System.IO.File.WriteAllBytes(filePath, fileContent);
                        }
                    }
                    fileFolderCouples.Add(new Tuple<string, string>(filePath, fileFolderCouple.Value));
                }

                this.ConsumeTemplateHandler(fileFolderCouples);
            }
        }

        /// <summary>
        /// Returns the cache path for a file name only if it resolves inside the cache directory,
        /// compared case-insensitively. An empty cache path means the current directory. Example:
        /// cache "C:\cache" with "a.tt" gives "C:\cache\a.tt". "..\x.tt" resolves to "C:\x.tt" and
        /// returns null. A rooted name replaces the directory in Path.Combine and then fails the
        /// prefix check. The unresolved combined path is what gets returned.
        /// </summary>
        private static string GetCacheFilePath(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            string cachePath = GalleryModel.Instance.CachePath;
            string filePath = System.IO.Path.Combine(cachePath, fileName);
            string baseFullPath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(cachePath) ? System.IO.Directory.GetCurrentDirectory() : cachePath);
            // The trailing separator stops "C:\cache" from accepting "C:\cache2\a.tt".
            if (!baseFullPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseFullPath += System.IO.Path.DirectorySeparatorChar;
            }
            string fileFullPath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(cachePath) ? System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), fileName) : filePath);
            if (!fileFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return filePath;
        }
        #endregion
        #endregion

        #region Private members

        #region Drag and drop
        /// <summary>
        /// Start of the last left press, compared with the current position in OnMouseMove.
        /// </summary>
        private Point lastLeftMouseDownPoint;
        #endregion

        #region Sorting
        /// <summary>
        /// The arrow shown on the sorted header. It and currentSortColumn are both null when the
        /// list has no column sort.
        /// </summary>
        private SortAdorner currentAdorner;
        private GridViewColumnHeader currentSortColumn;
        #endregion

        #region Dependency properties
        #region TemplateFilter
        /// <summary>
        /// The default "" does not invoke the callback; later changes, including one back to blank,
        /// do.
        /// </summary>
        public static readonly DependencyProperty TemplateFilterProperty =
            DependencyProperty.Register("TemplateFilter", typeof(string), typeof(ucMainView), new PropertyMetadata("", TemplateFilterChangedCallback));
        #endregion

        #region PreSelectedCategory
        public static readonly DependencyProperty PreSelectedCategoryProperty =
            DependencyProperty.Register("PreSelectedCategory", typeof(Category), typeof(ucMainView), new PropertyMetadata(null));
        #endregion
        #endregion

        #endregion
    }
}
