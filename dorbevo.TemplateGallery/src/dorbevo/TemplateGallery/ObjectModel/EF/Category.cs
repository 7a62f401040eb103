/*
 * Entity Framework code-first entity for a category tree. Each category may have a ParentCategory,
 * and the paired SubCategories collection lists its children. It holds the templates filed under
 * it and the User who created it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.ObjectModel;

namespace dorbevo.TemplateGallery.ObjectModel.EF
{
	public class Category
	{
		[StringLength(200)]
		public virtual string Name { get; set; }

		[Key()]
		public virtual Guid Id { get; set; }

		[InverseProperty("Category")]
		public virtual ObservableCollection<Template> Templates { get; set; }

		[InverseProperty("ParentCategory")]
		public virtual ObservableCollection<Category> SubCategories { get; set; }

		[InverseProperty("CreatedCategories")]
		public virtual User Creator { get; set; }

		[InverseProperty("SubCategories")]
		public virtual Category ParentCategory { get; set; }

		/// <summary>
		/// Starts both collections empty so that templates and subcategories can be added to a new
		/// instance before it is saved or loaded.
		/// </summary>
		public Category()
		{
			Templates = new ObservableCollection<Template>();
			SubCategories = new ObservableCollection<Category>();
		}

		/// <summary>
		/// Indicates that the current instance isn't saved yet.
		/// </summary>
		[NotMapped()]
		public bool IsNotPersisted { get; set; }
	}
}
