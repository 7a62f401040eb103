/*
 * A WPF dialog that gathers a template's fields, editor text, category, include links and
 * supporting files, and submits them as one new object graph. The default constructor fills the
 * version checklist and sets the text boxes to a resource string. The other two constructors run
 * it first, then overwrite fields either from loose values or from an existing template and its
 * stored files. Submitting validates, builds the entity graph, sends it to the service, saves each
 * file's zipped data, cleans up the user's unpersisted categories and syncs. Closing without a
 * successful submit reloads the model instead.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.ComponentModel;

using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

using dorbevo.TemplateGallery.Util;
using dorbevo.TemplateGallery.ObjectModel;

using GalleryCache;
using Resources;

using EF = dorbevo.TemplateGallery.ObjectModel.EF;
using System.Collections.ObjectModel;

namespace dorbevo.TemplateGallery.Client.WPF
{
    public partial class winNewTemplate : Window
    {
        /// <summary>
        /// Include templates linked to this one. On submit each is sent only as a stub carrying its
        /// Id. It is observable so a bound list can follow adds and removals.
        /// </summary>
        public ObservableCollection<EF.Template> ReferencedIncludes { get; private set; }

        /// <summary>
        /// Null when creating a new template. When set, submit keeps its Id and Created values and
        /// falls back to its T4Language.
        /// </summary>
        private EF.Template ExistingTemplate;
        /// <summary>
        /// Required by Validate. It is set from the loaded template or by ChooseCategoryClick.
        /// </summary>
        private EF.Category SelectedCategory;
        public QuaneniaSoftware.Text.IEditorDocument Document { get { return syntaxEditorTemplate.Document; } }

        public winNewTemplate()
        {
            // Created before InitializeComponent, so it is never null once the window exists.
            ReferencedIncludes = new ObservableCollection<EF.Template>();
            this.InitializeComponent();
            this.chkVsVersions.ItemsSource = new BindableItemList(new[] { "2010", "2012", "2013" }.Select(v => new BindableItem { Item = v, Title = v }));

            this.tbxName.Text = ResourceStrings.GetString(531);
            this.tbxFileName.Text = ResourceStrings.GetString(531);
            this.tbxShortInfo.Text = ResourceStrings.GetString(531);
            this.tbxVersion.Text = ResourceStrings.GetString(531);
            this.tbxOutputExtension.Text = ResourceStrings.GetString(531);
        }

        /// <summary>
        /// Runs the default constructor first and then overwrites its fields, except tbxShortInfo,
        /// which keeps the resource string.
        /// </summary>
        public winNewTemplate(string name, string fileName, string version, string templateContent, string outputExtension, string inputExtension, string templateLanguage, string vsVersions, bool isInclude, bool isHostSpecific, bool requiresPro)
            : this()
        {
            tbxName.Text = name;
            tbxVersion.Text = version;
            tbxFileName.Text = fileName;
            tbxOutputExtension.Text = outputExtension;
            tbxInputFileType.Text = inputExtension;
            syntaxEditorTemplate.Text = templateContent;

            chkIsInclude.IsChecked = isInclude;
            chkHostSpecific.IsChecked = isHostSpecific;
            chkRequiresPro.IsChecked = requiresPro;

            foreach (ComboBoxItem item in cbT4Language.Items)
                item.IsSelected = (item.Content as string) == templateLanguage;

            (chkVsVersions.ItemsSource as BindableItemList)
                .Where(i => vsVersions.Split(new[] { ResourceStrings.GetString(2369) }, System.StringSplitOptions.RemoveEmptyEntries).Contains(i.Item.ToString()))
                    .ToList().ForEach(i => i.IsSelected = true);
            this.chkVsVersions.SetItems();
        }

        /// <summary>
        /// Builds the edit form from a stored template. The main text comes from the model by file
        /// Id, and each supporting file's bytes are loaded into the control that matches its
        /// relation.
        /// </summary>
        public winNewTemplate(EF.Template template) : this()
        {
            Title = ResourceStrings.GetString(3773);
            ExistingTemplate = template;
            // Throws if the template has no Template entry; its name, info and text fill the
            // main fields below.
            var myFile = ExistingTemplate.Files.First(f => f.TemplateRelation == EF.TemplateRelationType.Template.ToString());

            tbxName.Text = template.Name;
            tbxFileName.Text = myFile.FileName;
            tbxVersion.Text = template.Version;
            tbxInputFileType.Text = template.InputFileType;
            tbxOutputExtension.Text = template.OutputExtension;

            foreach (ComboBoxItem item in cbT4Language.Items)
                item.IsSelected = (item.Content as string) == template.T4Language;

            chkHostSpecific.IsChecked = template.IsHostSpecific;
            chkRequiresPro.IsChecked = template.RequiresPro;
            chkIsInclude.IsChecked = template.IsInclude;

            (chkVsVersions.ItemsSource as BindableItemList)
                .Where(i => template.VisualStudioVersions.Split(new[] { ResourceStrings.GetString(2369) }, System.StringSplitOptions.RemoveEmptyEntries).Contains(i.Item.ToString()))
                    .ToList().ForEach(i => i.IsSelected = true);
            this.chkVsVersions.SetItems();

            tbxShortInfo.Text = myFile.Info;
            // Description is stored as the UTF-8 bytes of RTF text. Submit reverses this with
            // GetRTF and GetBytes.
            rtbDescription.SetRTF(Encoding.UTF8.GetString(template.Description));
            syntaxEditorTemplate.Text = GalleryModel.Instance.GetTemplateText(myFile.Id);
            // Name is read on the next line, so a template without a Category throws here.
            SelectedCategory = template.Category;
            btnChooseCategory.Content = SelectedCategory.Name;

            // Copied item by item, so linking or removing includes in the dialog does not change
            // template.Includes itself.
            foreach (var r in template.Includes)
                ReferencedIncludes.Add(r);

            // Enum.Parse throws on a relation string that is not a TemplateRelationType member.
            // The Template entry matches no case and is skipped, because it was already loaded
            // into the editor above.
            foreach (EF.File suppFile in template.Files)
                switch ((EF.TemplateRelationType)Enum.Parse(typeof(EF.TemplateRelationType), suppFile.TemplateRelation))
                {
                    case EF.TemplateRelationType.SampleInput:
                        ctrlSampleInputFiles.AddFile(suppFile.FileName, suppFile.Info, GalleryModel.Instance.LoadZipBytes(suppFile.Id));
                        break;

                    case EF.TemplateRelationType.SampleOutput:
                        ctrlSampleOutputFiles.AddFile(suppFile.FileName, suppFile.Info, GalleryModel.Instance.LoadZipBytes(suppFile.Id));
                        break;

                    case EF.TemplateRelationType.CustomCode:
                        ctrlCustomCodeFiles.AddFile(suppFile.FileName, suppFile.Info, GalleryModel.Instance.LoadZipBytes(suppFile.Id));
                        break;

                    case EF.TemplateRelationType.Miscellaneous:
                        ctrlMiscFiles.AddFile(suppFile.FileName, suppFile.Info, GalleryModel.Instance.LoadZipBytes(suppFile.Id));
                        break;
                }
        }

        private void CanSubmitTemplate(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Submit stays disabled while any control in the logical tree reports a validation
            // error.
            e.CanExecute = IsValid(this);
        }

        private bool IsValid(DependencyObject obj)
        {
            // The dependency object is valid if it has no errors and 
            // all of its children (that are dependency objects) are valid 
            return !Validation.GetHasError(obj) && LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>().All(child => IsValid(child));
        }

        /// <summary>
        /// Builds a fresh entity graph instead of changing ExistingTemplate. Only the Id, the
        /// Created time and, as a fallback, the language are carried over.
        /// </summary>
        private void SubmitTemplate(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (!Validate())
                return;

            // string.Join over a one-element array returns chkVsVersions.Text unchanged, so
            // VisualStudioVersions holds whatever text the checklist reports.
            EF.Template template = new EF.Template()
            {
                Id = ExistingTemplate == null ? Guid.NewGuid() : ExistingTemplate.Id,
                Created = ExistingTemplate == null ? DateTime.Now : ExistingTemplate.Created,
                Name = tbxName.Text,
                Version = tbxVersion.Text,
                InputFileType = tbxInputFileType.Text,
                OutputExtension = tbxOutputExtension.Text,
                T4Language = cbT4Language.SelectedItem is ComboBoxItem ? (cbT4Language.SelectedItem as ComboBoxItem).Content.ToString() : (ExistingTemplate == null ? null : ExistingTemplate.T4Language),
                IsHostSpecific = chkHostSpecific.IsChecked == true,
                RequiresPro = chkRequiresPro.IsChecked == true,
                IsInclude = chkIsInclude.IsChecked == true,
                VisualStudioVersions = string.Join(ResourceStrings.GetString(2369), new[] { chkVsVersions.Text }),
                Description = Encoding.UTF8.GetBytes(rtbDescription.GetRTF()),
            };

            // The main file gets a new Id on every submit, even when editing.
            EF.File file = new EF.File()
            {
                Id = Guid.NewGuid(),
                FileName = tbxFileName.Text,
                LastUpdated = DateTime.Now,
                Info = tbxShortInfo.Text,
                Template = template,
                TemplateRelation = EF.TemplateRelationType.Template.ToString()
            };

            // ZippedData shares the file's Id, one to one, and holds the compressed editor text.
            EF.ZippedData zippedData = new EF.ZippedData()
            {
                Id = file.Id,
                Data = CompressionUtils.Zip(syntaxEditorTemplate.Text),
                File = file
            };

            file.ZippedData = zippedData;
            template.Files.Add(file);
            // Only Id and Login are filled. new Guid throws if UserId is not a valid GUID string.
            template.Author = new EF.User()
            {
                Id = new Guid(UserInformation.Instance.UserId),
                Login = UserInformation.Instance.Login
            };

            // References are set on both sides so the graph is consistent whichever end is walked.
            template.Author.Templates.Add(template);

            // The category chain is cloned so that only categories created by this user point back
            // to the author object.
            template.Category = CloneCategoryRecursive(SelectedCategory, template.Author);
            template.Category.Templates.Add(template);

            foreach (EF.Template t in ReferencedIncludes)
            {
                // A stub holding just the Id references the include without resending its content.
                var reference = new EF.Template() { Id = t.Id };
                template.Includes.Add(reference);
            }

            // The relation tag is reassigned per control, so the edit constructor's switch puts
            // each file back into the same control when the template is reopened.
            foreach (EF.File f in ctrlSampleInputFiles.Files)
            {
                f.Template = template;
                f.TemplateRelation = EF.TemplateRelationType.SampleInput.ToString();
                template.Files.Add(f);
            }

            foreach (EF.File f in ctrlSampleOutputFiles.Files)
            {
                f.Template = template;
                f.TemplateRelation = EF.TemplateRelationType.SampleOutput.ToString();
                template.Files.Add(f);
            }

            foreach (EF.File f in ctrlCustomCodeFiles.Files)
            {
                f.Template = template;
                f.TemplateRelation = EF.TemplateRelationType.CustomCode.ToString();
                template.Files.Add(f);
            }

            foreach (EF.File f in ctrlMiscFiles.Files)
            {
                f.Template = template;
                f.TemplateRelation = EF.TemplateRelationType.Miscellaneous.ToString();
                template.Files.Add(f);
            }

            // The previous cursor is restored on both the success and the failure path before any
            // message box appears.
            var cursorBefore = this.Cursor;
            try
            {
                this.Cursor = Cursors.Wait;
                // If this throws, no zipped data is saved locally, no categories are removed and
                // the dialog stays open with the error shown.
                GalleryManagerService.Instance.Client.SubmitTemplate(template, UserInformation.Instance.PasswordEncrypted);

                // Runs over every file in the graph, the main file and the supporting ones alike.
                foreach (EF.File f in template.Files)
                    GalleryModel.Instance.SaveZippedData(f.ZippedData, false);

                // ToList takes a snapshot first, because removing from the collection while
                // enumerating it directly would throw.
                UserInformation.Instance.UserObject.CreatedCategories
                    .Where(c => c.IsNotPersisted).ToList().ForEach(c => UserInformation.Instance.UserObject.CreatedCategories.Remove(c));
                GalleryModel.Instance.SyncWithServer();

                this.Cursor = cursorBefore;
                MessageBox.Show(this, ResourceStrings.GetString(3810), ResourceStrings.GetString(2419), MessageBoxButton.OK, MessageBoxImage.Information);
                // DialogResult is set before Close, so Window_Closing sees true and skips the
                // reload.
                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                this.Cursor = cursorBefore;
                MessageBox.Show(this, ex.Message, ResourceStrings.GetString(2432), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Copies Id, IsNotPersisted and Name, then recurses up ParentCategory until it is null, so
        /// the result heads a chain of copies up to the root. For example, a child created by the
        /// author under a root created by someone else yields a child copy with Creator set to
        /// creator and added to CreatedCategories, and a root copy with Creator null. A category
        /// whose Creator is null throws at the Id comparison.
        /// </summary>
        private EF.Category CloneCategoryRecursive(EF.Category category, EF.User creator)
        {
            EF.Category c = new EF.Category()
            {
                Id = category.Id,
                IsNotPersisted = category.IsNotPersisted,
                Name = category.Name,
                Creator = category.Creator.Id == creator.Id ? creator : null,
            };

            if (c.Creator != null)
            {
                creator.CreatedCategories.Add(c);
            }

            if (category.ParentCategory != null)
                c.ParentCategory = CloneCategoryRecursive(category.ParentCategory, creator);

            return c;
        }

        /// <summary>
        /// Each failed check shows an error box and stops the submit. Both checks must pass for
        /// true.
        /// </summary>
        private bool Validate()
        {
            if (SelectedCategory == null)
            {
                string headline = ResourceStrings.GetString(3855), message = ResourceStrings.GetString(3876);
                MessageBoxResult result = MessageBox.Show(this, message, headline, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            // An include template must have an empty or whitespace-only output extension.
            if (chkIsInclude.IsChecked == true && !string.IsNullOrWhiteSpace(tbxOutputExtension.Text))
            {
                string headline = ResourceStrings.GetString(3855);
                string message = ResourceStrings.GetString(3917);
                MessageBox.Show(this, message, headline, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The chooser opens on the current category. The selection and button text change only
        /// when the dialog returns true and a Category item is selected, so cancelling keeps the
        /// old choice.
        /// </summary>
        private void ChooseCategoryClick(object sender, RoutedEventArgs e)
        {
            EF.Category c = SelectedCategory;
            winChooseCategory w = new winChooseCategory(c);
            w.Owner = this;

            if (w.ShowDialog() == true)
            {
                if (w.tvCategories.SelectedItem is EF.Category)
                {
                    SelectedCategory = w.tvCategories.SelectedItem as EF.Category;
                    (sender as Button).Content = SelectedCategory.Name;
                }
            }
        }

        /// <summary>
        /// Any close other than a successful submit calls GalleryModel.Instance.Load(), including
        /// cancel and closing after a failed submit.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (DialogResult != null && DialogResult.Value)
                return;

            GalleryModel.Instance.Load();
        }

        private void AddNewInclude(object sender, RoutedEventArgs e)
        {
            // Toggles the picker list. It is filled only when the list becomes visible.
            this.lvAllMyIncludeFiles.Visibility = this.lvAllMyIncludeFiles.Visibility == Visibility.Collapsed ?
                Visibility.Visible : Visibility.Collapsed;
            if (this.lvAllMyIncludeFiles.Visibility == Visibility.Visible)
            {
                // Lists the user's include templates not yet referenced. Except uses EF.Template's
                // default equality, and ToList fixes the list at the moment it is shown.
                this.lvAllMyIncludeFiles.DataContext = UserInformation.Instance.UserObject.Templates.Where(t => t.IsInclude).Except(ReferencedIncludes).ToList();
            }
        }

        //Removing includes
        private void RemoveIncludeClick(object sender, RoutedEventArgs e)
        {
            EF.Template dataSource = null;

            // Removes the template bound to the clicked element. Nothing happens if the sender is
            // not a FrameworkElement or its DataContext is not a template.
            if (sender is FrameworkElement && (dataSource = (sender as FrameworkElement).DataContext as EF.Template) != null)
                ReferencedIncludes.Remove(dataSource);

        }

        //Linking Includes
        private void LinkIncludeTemplateClick(object sender, RoutedEventArgs e)
        {
            // The picker is hidden on every click, even when nothing is linked.
            lvAllMyIncludeFiles.Visibility = Visibility.Collapsed;
            if (sender is FrameworkElement && (sender as FrameworkElement).DataContext is EF.Template)
            {
                var dataSource = (sender as FrameworkElement).DataContext as EF.Template;
                // The Contains check keeps the same template from being linked twice.
                if (dataSource != null && !ReferencedIncludes.Contains(dataSource))
                    ReferencedIncludes.Add(dataSource);
            }
        }
    }
}
