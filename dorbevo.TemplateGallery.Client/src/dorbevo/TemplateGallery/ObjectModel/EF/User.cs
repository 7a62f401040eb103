/*
 * Data holder for a gallery user, with a login, a full name and links to the categories it
 * created, its comments, its templates and its Gallery. Properties are virtual get/set pairs over
 * private fields. Some of these links also exist from the other side, as Comment.Author and
 * Gallery.Users. No code here keeps both sides in step, so callers must update each side
 * themselves.
 */
using System;
using System.Collections.ObjectModel;

namespace dorbevo.TemplateGallery.ObjectModel.EF
{  
    public class User
    {             
       #region Properties		    
	   
		#region Login	
		private string login;		
		public virtual string Login{ 
			get{                    
				return this.login;
			}
			set
			{
			    this.login = value;
			}
		}		
		#endregion
		
		#region FullName	
		private string fullName;		
		public virtual string FullName{ 
			get{                    
				return this.fullName;
			}
			set
			{
			    this.fullName = value;
			}
		}		
		#endregion
		
		#region Id	
		private Guid id;		
		public virtual Guid Id{ 
			get{                    
				return this.id;
			}
			set
			{
			    this.id = value;
			}
		}		
		#endregion
				
		#region CreatedCategories
		private ObservableCollection<Category> createdCategories;	    
		public virtual ObservableCollection<Category> CreatedCategories{ 
			get{                    
				return this.createdCategories;
			}
			set
			{
			    this.createdCategories = value;
			}
		}
		#endregion
		
		#region Comments
		private ObservableCollection<Comment> comments;	    
		public virtual ObservableCollection<Comment> Comments{ 
			get{                    
				return this.comments;
			}
			set
			{
			    this.comments = value;
			}
		}
		#endregion
		
		#region Templates
		private ObservableCollection<Template> templates;	    
		public virtual ObservableCollection<Template> Templates{ 
			get{                    
				return this.templates;
			}
			set
			{
			    this.templates = value;
			}
		}
		#endregion
		
		#region Gallery
		/// <summary>
		/// This is a single Gallery reference, while Gallery keeps its users in an
		/// ObservableCollection.
		/// </summary>
		private Gallery gallery;	    
		public virtual Gallery Gallery{ 
			get{                    
				return this.gallery;
			}
			set
			{
			    this.gallery = value;
			}
		}
		#endregion
		
        #endregion
        
        /// <summary>
        /// The three collections are created so a new User can take items at once. Gallery is left
        /// null until it is set.
        /// </summary>
        public User ()
        {            
            CreatedCategories = new ObservableCollection<Category>();
            Comments = new ObservableCollection<Comment>();
            Templates = new ObservableCollection<Template>();
        }         
		       
    }    
}
