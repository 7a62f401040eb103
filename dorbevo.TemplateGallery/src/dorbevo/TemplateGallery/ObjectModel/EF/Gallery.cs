/*
 * Mapped gallery entity identified by a Guid key, holding its location, name, last-update time and
 * member users.
 */
namespace dorbevo.TemplateGallery.ObjectModel.EF {
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Xml.Serialization;
    
    public partial class Gallery
    {
        [StringLength(1000)]
        public virtual string Location { get; set; }
    
        [StringLength(200)]
        public virtual string Name { get; set; }
    
        public virtual System.DateTime LastUpdated { get; set; }
    
        [Key]
        public virtual System.Guid Id { get; set; }
    
        /// <summary>
        /// This pairs with User.Gallery, so one gallery relates to many users through a single
        /// relationship.
        /// </summary>
        [InverseProperty("Gallery")]
        public virtual ObservableCollection<User> Users { get; set; }
    }
}
