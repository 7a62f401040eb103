/*
 * Data holder for a gallery: its name, its location, its last update time and the users that
 * belong to it. The client's GetUpdates returns an instance of this type. Properties are virtual
 * get/set pairs over private fields with no checks.
 */
using System;
using System.Collections.ObjectModel;

namespace dorbevo.TemplateGallery.ObjectModel.EF
{  
    public class Gallery
    {             
       #region Properties		    
	   
		#region Location	
		private string location;		
		public virtual string Location{ 
			get{                    
				return this.location;
			}
			set
			{
			    this.location = value;
			}
		}		
		#endregion
		
		#region Name	
		private string name;		
		public virtual string Name{ 
			get{                    
				return this.name;
			}
			set
			{
			    this.name = value;
			}
		}		
		#endregion
		
		#region LastUpdated	
		private DateTime lastUpdated;		
		public virtual DateTime LastUpdated{ 
			get{                    
				return this.lastUpdated;
			}
			set
			{
			    this.lastUpdated = value;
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
				
		#region Users
		private ObservableCollection<User> users;	    
		public virtual ObservableCollection<User> Users{ 
			get{                    
				return this.users;
			}
			set
			{
			    this.users = value;
			}
		}
		#endregion
		
        #endregion
        
        public Gallery ()
        {            
            // Creating Users here lets callers add users to a new Gallery without a null check.
            // The setter can still replace the collection, including with null.
            Users = new ObservableCollection<User>();
            
        }         
		       
    }    
}
