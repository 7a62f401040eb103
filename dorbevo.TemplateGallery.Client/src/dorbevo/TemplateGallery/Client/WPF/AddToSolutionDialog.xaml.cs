/*
 * Shows a WPF dialog with a two-level checkbox tree built from a template: one group for its main
 * file, one for its includes and one per attached-file relation. T4Template must be set before the
 * dialog is used, because that setter builds the view model and makes it the DataContext. The
 * check handlers keep groups, children, the Select All box and the OK button consistent, sharing a
 * flag so that changes they make themselves do not re-enter them. After OK sets DialogResult to
 * true, the caller reads SelectedFiles to get each checked file mapped to its type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace dorbevo.TemplateGallery.Client.WPF
{
	/// <summary>
	/// Interaction logic for AddToSolutionDialog.xaml
	/// </summary>
	public partial class AddToSolutionDialog : Window
	{
		/// <summary>
		/// Builds the tree once in the constructor; the Template property is separate and is not
		/// assigned there.
		/// </summary>
		public class AddToSolutionViewModel : INotifyPropertyChanged
		{
			private ObjectModel.EF.Template _Template;
			private ObservableCollection<AddToSolutionTreeViewObject> _Items;

			public event PropertyChangedEventHandler PropertyChanged;
			protected void OnPropertyChanged(string propertyName)
			{
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}

			public AddToSolutionViewModel(ObjectModel.EF.Template template)
			{
				Items = new ObservableCollection<AddToSolutionTreeViewObject>();

				// The main-file group and its one child start checked; every other group starts
				// unchecked.
				var templateGroup = new AddToSolutionTreeViewObject() { Name = "File to open in Visual Studio", IsChecked = true, FileType = ObjectModel.EF.TemplateRelationType.Template.ToString() };
				templateGroup.Children.Add(new AddToSolutionTreeViewObject() { Name = template.TemplateFile.FileName, IsChecked = true, FileType = ObjectModel.EF.TemplateRelationType.Template.ToString() , FileObject = template.TemplateFile });

				Items.Add(templateGroup);

				// Empty groups are never added: includes get a group only when there is at least
				// one, and attachment groups come only from relations that actually occur.
				if (template.Includes.Count > 0)
				{
					var includesGroup = new AddToSolutionTreeViewObject() { Name = "Supporting Files", IsChecked = false, FileType = "Include" };

					foreach (var item in template.Includes)
					{
						includesGroup.Children.Add(new AddToSolutionTreeViewObject() { Name = item.TemplateFile.FileName, IsChecked = false, FileType = "Include" ,  FileObject = item.TemplateFile });
					}

					Items.Add(includesGroup);
				}

				// Each distinct TemplateRelation value becomes one group named after it, and its
				// children carry that value as FileType.
				foreach (var group in template.AttachedFiles.GroupBy(f => f.TemplateRelation))
				{
					var attachmentGroup = new AddToSolutionTreeViewObject() { Name = group.Key, IsChecked = false, FileType = group.Key };

					foreach (var item in group)
					{
						attachmentGroup.Children.Add(new AddToSolutionTreeViewObject() { Name = item.FileName, IsChecked = false, FileType = item.TemplateRelation, FileObject = item });
					}

					Items.Add(attachmentGroup);
				}
			}

			public ObjectModel.EF.Template Template
			{
				get { return _Template; }
				set { _Template = value; OnPropertyChanged("Template"); }
			}


			public ObservableCollection<AddToSolutionTreeViewObject> Items
			{
				get { return _Items; }
				set { _Items = value; OnPropertyChanged("Items"); }
			}
		}

		/// <summary>
		/// A tree node: a group row when Children is non-empty, otherwise a file row with a
		/// FileObject. A null IsChecked means the group is partly checked.
		/// </summary>
		public class AddToSolutionTreeViewObject : INotifyPropertyChanged
		{
			private string _Name;
			private bool? _IsChecked;
			private ObservableCollection<AddToSolutionTreeViewObject> _Children;
			private string _FileType;
			private ObjectModel.EF.File _FileObject;

			public AddToSolutionTreeViewObject()
			{
				Children = new ObservableCollection<AddToSolutionTreeViewObject>();
			}
			public string Name
			{
				get { return _Name; }
				set { _Name = value; OnPropertyChanged("Name"); }
			}

			public bool? IsChecked
			{
				get { return _IsChecked; }
				set { _IsChecked = value; OnPropertyChanged("IsChecked"); }
			}

			public ObservableCollection<AddToSolutionTreeViewObject> Children
			{
				get { return _Children; }
				set { _Children = value; OnPropertyChanged("Children"); }
			}

			public string FileType
			{
				get { return _FileType; }
				set { _FileType = value; OnPropertyChanged("FileType"); }
			}

			public ObjectModel.EF.File FileObject
			{
				get { return _FileObject; }
				set { _FileObject = value; OnPropertyChanged("FileObject"); }
			}


			public event PropertyChangedEventHandler PropertyChanged;
			protected void OnPropertyChanged(string propertyName)
			{
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private AddToSolutionViewModel ViewModel;

		private ObjectModel.EF.Template _T4Template;

		public AddToSolutionDialog()
		{
			InitializeComponent();
		}

		public ObjectModel.EF.Template T4Template
		{
			get { return _T4Template; }
			set
			{
				_T4Template = value;
				// Each assignment rebuilds the tree from scratch, so earlier check states are
				// lost. SelectedFiles depends on ViewModel, which is null until this runs.
				ViewModel = new AddToSolutionViewModel(_T4Template);
				DataContext = ViewModel;
			}
		}

		public Dictionary<ObjectModel.EF.File, string> SelectedFiles
		{
			get
			{
				Dictionary<ObjectModel.EF.File, string> files = new Dictionary<ObjectModel.EF.File, string>();

				// Only leaf rows are collected, so group rows never reach the result.
				// Dictionary.Add throws if the same File object is checked under two groups.
				var query = ViewModel.Items.SelectMany(
				  i => i.Children  // Select items and their children into one sequence.
				).Where(child => child.IsChecked ?? false);  // Filter.

				foreach (var item in query)
				{
					files.Add(item.FileObject, item.FileType);
				}

				return files;
			}
		}

		/// <summary>
		/// Set while a tree handler runs, so that checkbox changes it causes, including on
		/// chkSelectAll, return early instead of cascading.
		/// </summary>
		bool HandlingCheckedChanged = false;

		private void TreeViewItem_Checked(object sender, RoutedEventArgs e)
		{
			if (HandlingCheckedChanged)
				return;
			HandlingCheckedChanged = true;
			var item = sender as CheckBox;

			// The sender may be a group row or a file row, and the child count tells which. Leaf
			// nodes have no parent link.
			var group = item.DataContext as AddToSolutionTreeViewObject;

			if (group.Children.Count > 0)
			{
				foreach (var child in group.Children)
				{
					child.IsChecked = true;
				}
			}
			else
			{
				// Finds the parent by searching the top-level groups, since leaf nodes hold no
				// link to their parent.
				var root = ViewModel.Items.FirstOrDefault(i => i.Children.Contains(group));

				if (root != null)
				{
					// Mixed children make the group indeterminate. For example, children true,
					// false, true give two distinct values, so the group becomes null.
					if (root.Children.Select(i => i.IsChecked).Distinct().Count() > 1)
					{
						root.IsChecked = null;
					}
					else
					{
						root.IsChecked = true;
					}
				}
			}


			// Select All is shown checked only when every group is fully checked; indeterminate
			// groups count as unchecked.
			chkSelectAll.IsChecked = ViewModel.Items.All(g => g.IsChecked ?? false);

			// OK is enabled only while at least one file row is checked.
			cmdOK.IsEnabled = ViewModel.Items.SelectMany(
					i => i.Children  // Select items and their children into one sequence.
				).Any(child => child.IsChecked ?? false);  // Filter.

			HandlingCheckedChanged = false;
		}

		private void TreeViewItem_Unchecked(object sender, RoutedEventArgs e)
		{
			if (HandlingCheckedChanged)
				return;
			HandlingCheckedChanged = true;

			var item = sender as CheckBox;

			var group = item.DataContext as AddToSolutionTreeViewObject;

			if (group.Children.Count > 0)
			{
				foreach (var child in group.Children)
				{
					child.IsChecked = false;
				}
			}
			else
			{
				var root = ViewModel.Items.FirstOrDefault(i => i.Children.Contains(group));

				if (root != null)
				{
					if (root.Children.Select(i => i.IsChecked).Distinct().Count() > 1)
					{
						root.IsChecked = null;
					}
					else
					{
						root.IsChecked = false;
					}
				}
			}


			// Any uncheck means not everything is selected, so Select All is cleared without
			// checking the groups.
			chkSelectAll.IsChecked = false;

			cmdOK.IsEnabled = ViewModel.Items.SelectMany(
					i => i.Children  // Select items and their children into one sequence.
				).Any(child => child.IsChecked ?? false);  // Filter.

			HandlingCheckedChanged = false;
		}

		private void chkSelectAll_Checked(object sender, RoutedEventArgs e)
		{
			if (HandlingCheckedChanged)
				return;
			// Sets only the group rows; the handlers here do not touch their children directly.
			foreach (var item in ViewModel.Items)
			{
				item.IsChecked = true;
			}

			// OK is enabled without counting files, because Select All is taken to mean every
			// group is checked.
			cmdOK.IsEnabled = true;
		}

		private void chkSelectAll_Unchecked(object sender, RoutedEventArgs e)
		{
			if (HandlingCheckedChanged)
				return;
			foreach (var item in ViewModel.Items)
			{
				item.IsChecked = false;
			}

			cmdOK.IsEnabled = false;
		}

		private void cmdOK_Click(object sender, RoutedEventArgs e)
		{
			// Reports true to the code that opened the dialog, which then reads SelectedFiles.
			this.DialogResult = true;
			this.Close();
		}
	}
}
