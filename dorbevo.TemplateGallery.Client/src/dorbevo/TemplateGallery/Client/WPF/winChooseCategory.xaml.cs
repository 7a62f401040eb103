/*
 * A modal category picker that lists every user's top-level categories by name and lets the
 * current user add unsaved categories and delete only unsaved ones. It closes with DialogResult
 * true only when a Category is selected. On closing, it discards each unsaved category that is
 * neither the selection nor one of its ancestors.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using dorbevo.TemplateGallery.ObjectModel.EF;
using GalleryCache;
using System.Collections.Generic;

namespace dorbevo.TemplateGallery.Client.WPF
{
	public partial class winChooseCategory : Window
	{
		private Category Category;

		public winChooseCategory()
		{
			this.InitializeComponent();
			this.SetCategoriesToTreeView();
		}

		/// <summary>
		/// this() fills the tree before the preselection is stored, and Window_Loaded then applies
		/// it.
		/// </summary>
		public winChooseCategory(Category preselectedCategory) : this()
		{
			this.Category = preselectedCategory;
		}

		private void SetCategoriesToTreeView()
		{
			// Only root categories are bound, and subcategories are reached through the tree.
			// Assigning ItemsSource again re-runs this query, which is how root-level changes
			// appear.
			this.tvCategories.ItemsSource = GalleryModel.Instance.Model.Users
				.SelectMany(u => u.CreatedCategories.Where(c => c.ParentCategory == null))
				.OrderBy(c => c.Name);
		}

		private void tvCategories_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (this.tvCategories.SelectedItem as Category != null)
			{
				this.DialogResult = true;
				this.Close();
			}
		}
		
		private void SelectCategory(object sender, RoutedEventArgs e)
		{
			if (this.tvCategories.SelectedItem as Category != null)
			{
				this.DialogResult = true;
				this.Close();
			}
		}

		private void CategoryNewCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}

		private void CategoryNewExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			Category parentCategory = this.tvCategories.SelectedItem as Category;
			Category category = new Category() { IsNotPersisted = true, Id = Guid.NewGuid(), Name = "Unnamed", Creator = UserInformation.Instance.UserObject };
			UserInformation.Instance.UserObject.CreatedCategories.Add(category);
			if (parentCategory != null)
			{
				category.ParentCategory = parentCategory;
				parentCategory.SubCategories.Add(category);
			}
			else
			{
				// A new root category is not a SubCategories entry of any parent, so the root list
				// is rebuilt to show it.
				this.SetCategoriesToTreeView();
			}
		}
		
		private void CategoryDeleteCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			Category category = (this.tvCategories == null) ? null : this.tvCategories.SelectedItem as Category;
			// Persisted categories cannot be deleted here. The tree may still be null if the
			// command is queried before it exists.
			e.CanExecute = (category != null) && category.IsNotPersisted;
		}
		
		private void CategoryDeleteExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			Category category = this.tvCategories.SelectedItem as Category;
			if (category != null)
			{
				category.Creator.CreatedCategories.Remove(category);
				if (category.ParentCategory != null)
				{
					category.ParentCategory.SubCategories.Remove(category);
				}
				else
				{
					this.SetCategoriesToTreeView();
				}
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			if (this.Category != null)
			{
				// The TreeView's generator returns containers only for root items, so a nested
				// preselected category gets no container here and is left unselected.
				TreeViewItem item = this.tvCategories.ItemContainerGenerator.ContainerFromItem(this.Category) as TreeViewItem;
				if (item != null)
				{
					item.IsSelected = true;
				}
			}
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The selection's whole parent chain is kept. For example, if unsaved B sits under
			// unsaved A and B is chosen, both survive, while an unsaved sibling C is removed.
			List<Category> listOfFinallyUsedCategories = new List<Category>();
			Category category = this.tvCategories.SelectedItem as Category;
			while (category != null)
			{
				listOfFinallyUsedCategories.Add(category);
				category = category.ParentCategory;	
			}
			// ToList takes a snapshot because the loop removes items from CreatedCategories.
			foreach (Category item in UserInformation.Instance.UserObject.CreatedCategories.Where(c => c.IsNotPersisted).ToList())
			{
				if (!listOfFinallyUsedCategories.Contains(item))
				{
					item.Creator.CreatedCategories.Remove(item);
					if (item.ParentCategory != null)
					{
						item.ParentCategory.SubCategories.Remove(item);
					}
				}
			}
		}
	}
}
