/*
 * Data holder for a rating attached to a Template, storing two long counters, Accumulated and
 * Amount, plus an update time. Properties are virtual get/set pairs over private fields. Nothing
 * here derives a value from the counters or keeps them in step.
 */
using System;

namespace dorbevo.TemplateGallery.ObjectModel.EF
{  
    public class Rating
    {             
       #region Properties		    
	   
		#region Accumulated	
		private long accumulated;		
		public virtual long Accumulated{ 
			get{                    
				return this.accumulated;
			}
			set
			{
			    this.accumulated = value;
			}
		}		
		#endregion
		
		#region Amount	
		private long amount;		
		public virtual long Amount{ 
			get{                    
				return this.amount;
			}
			set
			{
			    this.amount = value;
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
        
        /// <summary>
        /// The constructor sets nothing, so both counters start at zero and Template starts null.
        /// </summary>
        public Rating ()
        {            
        }         
		       
    }    
}
