#pragma warning disable CS0108 // Member hides inherited member; Missing new keyword
using System.Linq;

namespace dorbevo.TemplateGallery.ObjectModel.EF
{
	/// <summary>
	/// Template entry with its files, includes and comments; UsedBy is the reverse of Includes, and
	/// the two are not synced here.
	/// </summary>
	public class Template
	{
		#region *** Data ***

		private string _Name;
		private string _Version;
		private System.DateTime _Created;
		private string _T4Language;
		private string _OutputExtension;
		private string _InputFileType;
		private byte[] _Description;
		private bool _RequiresPro;
		private bool _IsHostSpecific;
		private bool _IsInclude;
		private string _VisualStudioVersions;
		private long _DownloadCount;
		private System.Guid _Id;
		private Rating _Rating;
		private System.Collections.ObjectModel.ObservableCollection<File> _Files;
		private System.Collections.ObjectModel.ObservableCollection<Template> _Includes;
		private System.Collections.ObjectModel.ObservableCollection<Comment> _Comments;
		private System.Collections.ObjectModel.ObservableCollection<Template> _UsedBy;
		private Category _Category;
		private User _Author;

		#endregion
		/// <summary>
		/// Excluded from data-contract serialization because it is computed from Files, which is
		/// serialized.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember()]
		public File TemplateFile
		{
			get
			{
				// Picks the first file whose TemplateRelation equals the enum name of
				// TemplateRelationType.Template. If several match, only the first is returned; if
				// none match, null. The comparison is ordinal and case-sensitive, so a differently
				// cased relation string is not matched.
				return this.Files.FirstOrDefault(c => c.TemplateRelation == TemplateRelationType.Template.ToString());
			}
		}

		/// <summary>
		/// Excluded from serialization for the same reason as TemplateFile.
		/// </summary>
		[System.Runtime.Serialization.IgnoreDataMember()]
		public System.Collections.Generic.IEnumerable<File> AttachedFiles
		{
			get
			{
				// The exact complement of the test in TemplateFile, so every file is either the
				// template file candidate or attached. Extra files marked Template still appear in
				// neither list. The query is lazy and runs again on each enumeration.
				return this.Files.Where(c => c.TemplateRelation != TemplateRelationType.Template.ToString());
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

		public virtual string Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				this._Version = value;
			}
		}

		public virtual System.DateTime Created
		{
			get
			{
				return this._Created;
			}
			set
			{
				this._Created = value;
			}
		}

		public virtual string T4Language
		{
			get
			{
				return this._T4Language;
			}
			set
			{
				this._T4Language = value;
			}
		}

		public virtual string OutputExtension
		{
			get
			{
				return this._OutputExtension;
			}
			set
			{
				this._OutputExtension = value;
			}
		}

		public virtual string InputFileType
		{
			get
			{
				return this._InputFileType;
			}
			set
			{
				this._InputFileType = value;
			}
		}

		public virtual byte[] Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				this._Description = value;
			}
		}

		public virtual bool RequiresPro
		{
			get
			{
				return this._RequiresPro;
			}
			set
			{
				this._RequiresPro = value;
			}
		}

		public virtual bool IsHostSpecific
		{
			get
			{
				return this._IsHostSpecific;
			}
			set
			{
				this._IsHostSpecific = value;
			}
		}

		public virtual bool IsInclude
		{
			get
			{
				return this._IsInclude;
			}
			set
			{
				this._IsInclude = value;
			}
		}

		public virtual string VisualStudioVersions
		{
			get
			{
				return this._VisualStudioVersions;
			}
			set
			{
				this._VisualStudioVersions = value;
			}
		}

		public virtual long DownloadCount
		{
			get
			{
				return this._DownloadCount;
			}
			set
			{
				this._DownloadCount = value;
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

		public virtual Rating Rating
		{
			get
			{
				return this._Rating;
			}
			set
			{
				this._Rating = value;
			}
		}

		public virtual System.Collections.ObjectModel.ObservableCollection<File> Files
		{
			get
			{
				return this._Files;
			}
			set
			{
				this._Files = value;
			}
		}

		public virtual System.Collections.ObjectModel.ObservableCollection<Template> Includes
		{
			get
			{
				return this._Includes;
			}
			set
			{
				this._Includes = value;
			}
		}

		public virtual System.Collections.ObjectModel.ObservableCollection<Comment> Comments
		{
			get
			{
				return this._Comments;
			}
			set
			{
				this._Comments = value;
			}
		}

		public virtual System.Collections.ObjectModel.ObservableCollection<Template> UsedBy
		{
			get
			{
				return this._UsedBy;
			}
			set
			{
				this._UsedBy = value;
			}
		}

		public virtual Category Category
		{
			get
			{
				return this._Category;
			}
			set
			{
				this._Category = value;
			}
		}

		public virtual User Author
		{
			get
			{
				return this._Author;
			}
			set
			{
				this._Author = value;
			}
		}

		/// <summary>
		/// All four collections start empty, which lets TemplateFile and AttachedFiles run without
		/// a null check on Files.
		/// </summary>
		public Template()
		{
			this.Files = new System.Collections.ObjectModel.ObservableCollection<File>();
			this.Includes = new System.Collections.ObjectModel.ObservableCollection<Template>();
			this.Comments = new System.Collections.ObjectModel.ObservableCollection<Comment>();
			this.UsedBy = new System.Collections.ObjectModel.ObservableCollection<Template>();
		}
	}
}
#pragma warning restore CS0108 // Member hides inherited member; Missing new keyword
