/*
 * Mapped template entity with descriptive columns whose string lengths are capped by StringLength,
 * a Guid key, and navigation properties to its files, rating, comments, category, author and other
 * templates. The properties are virtual, which lets Entity Framework substitute proxies for lazy
 * loading and change tracking.
 */
namespace dorbevo.TemplateGallery.ObjectModel.EF {
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Xml.Serialization;
    
    public partial class Template
    {
        [StringLength(200)]
        public virtual string Name { get; set; }

        [StringLength(50)]
        public virtual string Version { get; set; }

        public virtual System.DateTime Created { get; set; }

        [StringLength(50)]
        public virtual string T4Language { get; set; }

        [StringLength(50)]
        public virtual string OutputExtension { get; set; }

        [StringLength(50)]
        public virtual string InputFileType { get; set; }

        /// <summary>
        /// Stored as raw bytes rather than as a length-limited string.
        /// </summary>
        public virtual byte[] Description { get; set; }

        public virtual bool RequiresPro { get; set; }

        public virtual bool IsHostSpecific { get; set; }

        public virtual bool IsInclude { get; set; }

        [StringLength(200)]
        public virtual string VisualStudioVersions { get; set; }

        public virtual long DownloadCount { get; set; }

        [Key]
        public virtual System.Guid Id { get; set; }
    
        /// <summary>
        /// This is a single reference, so each template relates to at most one rating.
        /// </summary>
        [InverseProperty("Template")]
        public virtual Rating Rating { get; set; }
    
        [InverseProperty("Template")]
        public virtual ObservableCollection<File> Files { get; set; }
    
        /// <summary>
        /// Includes and UsedBy name each other, forming one self-referencing many-to-many link: if
        /// A includes B, then B's UsedBy holds A.
        /// </summary>
        [InverseProperty("UsedBy")]
        public virtual ObservableCollection<Template> Includes { get; set; }
    
        [InverseProperty("Template")]
        public virtual ObservableCollection<Comment> Comments { get; set; }
    
        [InverseProperty("Includes")]
        public virtual ObservableCollection<Template> UsedBy { get; set; }
    
        [InverseProperty("Templates")]
        public virtual Category Category { get; set; }

        /// <summary>
        /// This pairs with User.Templates, which names Author in return.
        /// </summary>
        [InverseProperty("Templates")]
        public virtual User Author { get; set; }
    }
}
