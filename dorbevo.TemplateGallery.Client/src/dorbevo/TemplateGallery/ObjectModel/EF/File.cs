/*
 * Data holder for a file that belongs to a Template, with its name, info text, an update timestamp
 * and its content as ZippedData. All properties are virtual get/set pairs over private fields with
 * no checks, and the constructor leaves the ZippedData and Template references null.
 */
using System;

namespace dorbevo.TemplateGallery.ObjectModel.EF
{  
    public class File
    {             
       #region Properties		    
	   
		#region FileName	
		private string fileName;		
		public virtual string FileName{ 
			get{                    
				return this.fileName;
			}
			set
			{
			    this.fileName = value;
			}
		}		
		#endregion
		
		#region Info	
		private string info;		
		public virtual string Info{ 
			get{                    
				return this.info;
			}
			set
			{
			    this.info = value;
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
		
		#region TemplateRelation	
		/// <summary>
		/// TemplateRelation is a plain string kept apart from the Template reference, and nothing
		/// here ties the two together.
		/// </summary>
		private string templateRelation;		
		public virtual string TemplateRelation{ 
			get{                    
				return this.templateRelation;
			}
			set
			{
			    this.templateRelation = value;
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
				
		#region ZippedData
		/// <summary>
		/// This is the same type that the client's GetFileContent returns for a file Id, so content
		/// can be attached here or fetched separately by Id.
		/// </summary>
		private ZippedData zippedData;	    
		public virtual ZippedData ZippedData{ 
			get{                    
				return this.zippedData;
			}
			set
			{
			    this.zippedData = value;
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
		
        #endregion
        
        public File ()
        {            
        }         
		       
    }    
}
