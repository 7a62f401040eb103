using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Defines the base implementation for the help keyword helper.  This type is used 
	/// as the base class for the StateDiagramsHelpKeywordHelper class.
	/// </summary>
	public abstract class StateDiagramsHelpKeywordHelperBase
	{
		// Dictionary to hold mappings mfrom element, role, and extension types to help keywords.
		private Dictionary<string, string> helpKeywords;

		/// <summary>
		/// Creates a new instance of the StateDiagramsHelpKeywordHelperBase.
		/// </summary>
		protected StateDiagramsHelpKeywordHelperBase()
		{
		}
		
		/// <summary>
		/// Updates the map with additional extension type to help keyword mappings.
		/// </summary>
		protected virtual void Initialize()
		{
			// The base map is empty with capacity 0, so without an override every lookup returns
			// an empty string.
			this.helpKeywords = new Dictionary<string, string>(0);
		}
		
		/// <summary>
		/// Returns the dictionary holding the extension type to help keyword mappings.
		/// </summary>
		protected IDictionary<string, string> HelpKeywords
		{
			get
			{
				if (this.helpKeywords == null)
				{
					// Made here only when the property is read before Initialize, letting a
					// subclass fill entries ahead of any lookup.
					this.helpKeywords = new Dictionary<string, string>(10);
				}
				return this.helpKeywords;
			}
		}

		#region IHelpKeywordProvider Implementation
		
		/// <summary>
		/// Returns the help keyword for the given model element.
		/// </summary>
		public virtual string GetHelpKeyword(ModelElement modelElement)
		{
			if (modelElement == null)
				throw new ArgumentNullException("modelElement");
			// Initialize runs only while the field is null. Once the HelpKeywords property has
			// created the map, lookups never call Initialize.
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			Type type = modelElement.GetType();
			string helpKeyword;
			// The key is the runtime type's full name, e.g.
			// "dorbevo.Modelling.StateDiagrams.State", so a subclass needs its own entry.
			if (this.helpKeywords.TryGetValue(type.FullName, out helpKeyword))
			{
				return helpKeyword;
			}
			// An unmapped element gives an empty string, never null.
			return string.Empty;
		}
		
		/// <summary>
		/// Returns the help keyword for the given domain role.
		/// </summary>
		public virtual string GetDomainRoleHelpKeyword(DomainRoleInfo domainRole)
		{
			if (domainRole == null)
				throw new ArgumentNullException("domainRole");
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			string helpKeyword;
			// For a role named State the key is
			// "dorbevo.Modelling.StateDiagrams.StateContainsFlowElements.State".
			if (this.helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "." + domainRole.Name, out helpKeyword))
			{
				return helpKeyword;
			}
			return string.Empty;
		}
		/// <summary>
		/// Returns the help keyword for the given domain property.
		/// </summary>
		public virtual string GetDomainPropertyHelpKeyword(DomainPropertyInfo domainProperty)
		{
			if (domainProperty == null)
				throw new ArgumentNullException("domainProperty");
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			string helpKeyword;
			// The key is built from the declaring domain class's full name, a dot, and the
			// property name.
			if (this.helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "." + domainProperty.Name, out helpKeyword))
			{
				return helpKeyword;
			}
			return string.Empty;
		}

		#endregion
	}

	/// <summary>
	/// Represents the help keyword helper used by the StateDiagram.
	/// </summary>
	public class StateDiagramsHelpKeywordHelper : StateDiagramsHelpKeywordHelperBase
	{
		/// <summary>
		/// Creates an instance of the StateDiagramsHelpKeywordHelper.
		/// </summary>
		protected StateDiagramsHelpKeywordHelper()
		{
		}

		/// <summary>
		/// Gets the shared helper instance; always null.
		/// </summary>
		public static StateDiagramsHelpKeywordHelper Instance
		{
			get
			{
				// This getter always returns null, so callers must check for null before using it.
				return null;
			}
		}
	}
}
