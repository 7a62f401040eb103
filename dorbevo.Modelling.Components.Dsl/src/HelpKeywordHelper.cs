using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.Components
{
	/// <summary>A helper class to get the F1 keyword (Help topic ID) for a specific element.</summary>
	public class ComponentsDesignerHelpKeywordHelper : ComponentsDesignerHelpKeywordHelperBase
	{
		/// <summary>Prevents a default instance of the <see cref="ComponentsDesignerHelpKeywordHelper"/> class from being created.</summary>
		protected ComponentsDesignerHelpKeywordHelper()
		{
		}

		/// <summary>Gets a singleton instance of the <see cref="ComponentsDesignerHelpKeywordHelper"/> class.</summary>
		public static ComponentsDesignerHelpKeywordHelper Instance
		{
			get { return null; }
		}
	}
	
	/// <summary>This is the base class for the help keyword helper.</summary>
	public abstract class ComponentsDesignerHelpKeywordHelperBase
	{
		/// <summary>The help keywords dictionary.</summary>
		private Dictionary<string, string> helpKeywords;
		
		/// <summary>Prevents a default instance of the <see cref="ComponentsDesignerHelpKeywordHelperBase"/> class from being created.</summary>
		protected ComponentsDesignerHelpKeywordHelperBase()
		{
		}
		
		/// <summary>Initializes the help keywords dictionary.</summary>
		protected virtual void Initialize()
		{
			// The dictionary starts with no entries, so every lookup yields an empty string unless
			// a subclass adds keys. An override that fills it should call this base method first,
			// because calling it afterwards replaces the filled dictionary.
			this.helpKeywords = new Dictionary<string, string>(0);
		}
		
		/// <summary>Gets the default help keywords dictionary.</summary>
		/// <returns>A dictionary with the default help topic Ids.</returns>
		protected IDictionary<string, string> HelpKeywords	
		{
			get
			{
				// The dictionary is created on demand with capacity 10. If this property is read
				// before any lookup, the lookups later find a non-null dictionary and never call
				// Initialize.
				if (this.helpKeywords == null)
				{
					this.helpKeywords = new Dictionary<string, string>(10);
				}
				
				return this.helpKeywords;
			}
		}
		
		/// <summary>Gets the help keyword for the specified ModelElement.</summary>
		/// <param name="modelElement">ModelElement object to use to retrieve the help keyword.</param>
		/// <returns>The help keyword string.</returns>
		public virtual string GetHelpKeyword(ModelElement modelElement)
		{
			if (modelElement == null)
			{
				throw new System.ArgumentNullException("modelElement");
			}
			
			// Initialize runs only while the dictionary is still null.
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			
			string helpKeyword;
			// The key is the runtime type's full name, so a derived element type needs its own
			// entry; there is no fallback to base types.
			if (this.helpKeywords.TryGetValue(modelElement.GetType().FullName, out helpKeyword))
			{
				return helpKeyword;
			}
			
			// Returns an empty string, never null, when no keyword is registered.
			return string.Empty;
		}
		
		/// <summary>Gets the help keyword for the specified DomainRoleInfo.</summary>
		/// <param name="domainRole">DomainRoleInfo object to use to retrieve the help keyword.</param>
		/// <returns>The help keyword string.</returns>
		public virtual string GetDomainRoleHelpKeyword(DomainRoleInfo domainRole)
		{
			if (domainRole == null)
			{
				throw new System.ArgumentNullException("domainRole");
			}
			
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			
			string helpKeyword;
			// Key example: a role named Parent on ComponentReferencesChildren is looked up as
			// dorbevo.Modelling.Components.ComponentReferencesChildren.Parent.
			if (this.helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "." + domainRole.Name, out helpKeyword))
			{
				return helpKeyword;
			}
			
			return string.Empty;
		}
		
		/// <summary>Gets the help keyword for the specified DomainPropertyInfo.</summary>
		/// <param name="domainProperty">DomainPropertyInfo object to use to retrieve the help keyword.</param>
		/// <returns>The help keyword string.</returns>
		public virtual string GetDomainPropertyHelpKeyword(DomainPropertyInfo domainProperty)
		{
			if (domainProperty == null)
			{
				throw new System.ArgumentNullException("domainProperty");
			}
			
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			
			string helpKeyword;
			// The key is the full name of the class the property info reports, plus the property
			// name. It does not use the element's runtime type.
			if (this.helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "." + domainProperty.Name, out helpKeyword))
			{
				return helpKeyword;
			}
			
			return string.Empty;
		}
	}
}
