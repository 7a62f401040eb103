#pragma warning disable CS0108 // Member hides inherited member; Missing new keyword
namespace dorbevo.TemplateGallery.ObjectModel.EF
{
	/// <summary>
	/// Node of a category tree: SubCategories hold children and ParentCategory points back up.
	/// Nothing here keeps the two sides in step, so whoever links a child must set both.
	/// </summary>
	public class Category
	{
		#region *** Data ***

		/// <summary>
		/// A plain flag with no other logic in this class; whatever sets it decides what it means.
		/// </summary>
		private bool _IsNotPersisted;
		private string _Name;
		private System.Guid _Id;
		private System.Collections.ObjectModel.ObservableCollection<Template> _Templates;
		private System.Collections.ObjectModel.ObservableCollection<Category> _SubCategories;
		private User _Creator;
		private Category _ParentCategory;

		#endregion
		public bool IsNotPersisted
		{
			get
			{
				return this._IsNotPersisted;
			}
			set
			{
				this._IsNotPersisted = value;
			}
		}

		public virtual string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}

		public virtual System.Guid Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				this._Id = value;
			}
		}

		public virtual System.Collections.ObjectModel.ObservableCollection<Template> Templates
		{
			get
			{
				return this._Templates;
			}
			set
			{
				this._Templates = value;
			}
		}

		public virtual System.Collections.ObjectModel.ObservableCollection<Category> SubCategories
		{
			get
			{
				return this._SubCategories;
			}
			set
			{
				this._SubCategories = value;
			}
		}

		public virtual User Creator
		{
			get
			{
				return this._Creator;
			}
			set
			{
				this._Creator = value;
			}
		}

		public virtual Category ParentCategory
		{
			get
			{
				return this._ParentCategory;
			}
			set
			{
				this._ParentCategory = value;
			}
		}

		/// <summary>
		/// Both collections start empty rather than null, so callers can add or enumerate at once.
		/// Assigning null later through the setters undoes that.
		/// </summary>
		public Category()
		{
			this.Templates = new System.Collections.ObjectModel.ObservableCollection<Template>();
			this.SubCategories = new System.Collections.ObjectModel.ObservableCollection<Category>();
		}
	}
}
#pragma warning restore CS0108 // Member hides inherited member; Missing new keyword
