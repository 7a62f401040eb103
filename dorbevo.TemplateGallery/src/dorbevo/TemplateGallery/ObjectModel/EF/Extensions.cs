/*
 * Completes Entity Framework entity classes whose mapped properties are declared in separate
 * partial files. The constructors start every navigation collection empty, so new entities can be
 * filled without null checks. The computed properties are NotMapped and IgnoreDataMember, so they
 * are neither stored nor serialized, and they are derived from loaded navigation data on every
 * read. ObservableListSource lets data-binding consumers reach an observable collection through
 * IListSource.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;

namespace dorbevo.TemplateGallery.ObjectModel.EF
{
    public class ObservableListSource<T> : ObservableCollection<T>, IListSource 
        where T : class
    {
        private IBindingList bindingList;

        bool IListSource.ContainsListCollection { get { return false; } }
        IList IListSource.GetList()
        {
            // The list is built on first request and then cached, so every binder shares one
            // binding list that ToBindingList keeps in step with this collection.
            return bindingList ?? (bindingList = this.ToBindingList());
        }
    }

    partial class Gallery
    {
        public Gallery()
        {
            Users = new ObservableCollection<User>();
        }
    }

    partial class Template
    {
        public Template()
        {
            Files = new ObservableCollection<File>();
            Includes = new ObservableCollection<Template>();
            Comments = new ObservableCollection<Comment>();
            UsedBy = new ObservableCollection<Template>();
        }
    }

    partial class Template
    {
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Runtime.Serialization.IgnoreDataMember]
        public File TemplateFile
        {
            // The relation is stored as text, so it is matched against the enum's name; this
            // returns null when no file has that relation.
            get { return Files.FirstOrDefault(f => f.TemplateRelation == TemplateRelationType.Template.ToString()); }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public IEnumerable<File> AttachedFiles
        {
            // This is a lazy query that runs again on each enumeration; files with a null relation
            // count as attached.
            get { return Files.Where(f => f.TemplateRelation != TemplateRelationType.Template.ToString()); }
        }
    }

    partial class User
    {
        public User()
        {
            CreatedCategories = new ObservableCollection<Category>();
            Comments = new ObservableCollection<Comment>();
            Templates = new ObservableCollection<Template>();
        }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Runtime.Serialization.IgnoreDataMember]
        public IEnumerable<Gallery> GalleryDescriptors
        {
            // This yields zero or one gallery and is never null.
            get { return Gallery == null ? Enumerable.Empty<Gallery>() : new[] { Gallery }; }
        }
    }
}
