/*
 * Data holder for one comment, tying its text and timestamps to a Template and to the authoring
 * User. Each property is a virtual get/set over a private field with no checks. The parameterless
 * constructor sets nothing, so Template and Author start null and Id starts at its default.
 */
using System;

namespace dorbevo.TemplateGallery.ObjectModel.EF
{  
    public class Comment
    {             
       #region Properties		    
	   
		#region Text	
		private string text;		
		public virtual string Text{ 
			get{                    
				return this.text;
			}
			set
			{
			    this.text = value;
			}
		}		
		#endregion
		
		#region Created	
		private DateTime created;		
		public virtual DateTime Created{ 
			get{                    
				return this.created;
			}
			set
			{
			    this.created = value;
			}
		}		
		#endregion
		
		#region LastUpdated	
		/// <summary>
		/// LastUpdated is held as a string, unlike the DateTime in Created, so no date handling
		/// applies to it here.
		/// </summary>
		private string lastUpdated;		
		public virtual string LastUpdated{ 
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
				
		#region Template
		private Template template;	    
		public virtual Template Template{ 
			get{                    
				return this.template;
			}
			set
			{
			    this.template = value;
			}
		}
		#endregion
		
		#region Author
		private User author;	    
		public virtual User Author{ 
			get{                    
				return this.author;
			}
			set
			{
			    this.author = value;
			}
		}
		#endregion
		
        #endregion
        
        public Comment ()
        {            
        }         
		       
    }    
}
