/*
 * Mapped user entity keyed by Guid, with its login and full name, the categories, comments and
 * templates it authored, and its gallery.
 */
namespace dorbevo.TemplateGallery.ObjectModel.EF {
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Xml.Serialization;
    
    public partial class User
    {
        [StringLength(200)]
        public virtual string Login { get; set; }
    
        [StringLength(200)]
        public virtual string FullName { get; set; }
    
        [Key]
        public virtual System.Guid Id { get; set; }
    
        /// <summary>
        /// Each InverseProperty names the property on the other entity that holds the same
        /// relationship; here that is Category.Creator.
        /// </summary>
        [InverseProperty("Creator")]
        public virtual ObservableCollection<Category> CreatedCategories { get; set; }
    
        [InverseProperty("Author")]
        public virtual ObservableCollection<Comment> Comments { get; set; }
    
        [InverseProperty("Author")]
        public virtual ObservableCollection<Template> Templates { get; set; }
    
        /// <summary>
        /// Each user has one gallery; the other side of the relationship is Gallery.Users.
        /// </summary>
        [InverseProperty("Users")]
        public virtual Gallery Gallery { get; set; }
    }
}
