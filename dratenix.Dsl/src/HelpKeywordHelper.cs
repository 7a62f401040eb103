using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
namespace dratenix.Dsl
{

	/// <summary>
	/// Helper class to support context sensitive help integration F1 help.  This class is
	/// created by the generated Help keyword provider, the GetHelpKeyword function calls the
	/// Initialize method that adds and elements for the HelpKeywords dictionary defined below.
	/// You typically won't edit this file. It contains the code that is read when help
	/// integration is enabled.
	/// </summary>  
	public abstract class dratenixHelpKeywordHelperBase
	{
		/// <summary>
		/// Map of help keywords.
		/// </summary>
		private Dictionary<string, string> helpKeywords;
		/// <summary>
		/// Initializes the help keywords map.
		/// </summary>
		protected virtual void Initialize()
		{
			// The base supplies no keywords, so unless an override adds entries every lookup
			// returns an empty string. The map is non-null afterwards, which stops Initialize from
			// running again.
			this.helpKeywords = new Dictionary<string, string>(0);
		}
		/// <summary>
		/// Protected constructor - instance can be accessed from the derived class.
		/// </summary>
		protected dratenixHelpKeywordHelperBase()
		{
		}
		/// <summary>
		/// Gets the HelpKeywords dictionary. Each element in the dictionary maps
		/// a DomainClass name or GetDomainRoleHelpKeyword helpkeyword value to a concrete
		/// help topic identifier.
		/// Can be used to customize or extend the help keyword provider class. This dictionary can
		/// be appended to add help keywords that where not generated for this version of the DSL.
		///
		/// The can also be used to change existing help keywords if necessary.
		/// </summary>
		protected IDictionary<string, string> HelpKeywords
		{
			get
			{
				// Initialize runs only while the map is null, so if this creates the map before
				// the first lookup, Initialize is never called for this instance.
				if (this.helpKeywords == null)
				{
					this.helpKeywords = new System.Collections.Generic.Dictionary<String, String>(10);
				}
				return this.helpKeywords;
			}
		}
		/// <summary>
		/// This method performs a map lookup on the help keywords dictionary passing in the
		/// DomainClass name. The typical case is that there is exactly one domain class that
		/// derives from ModelElement and is the target of the help request. If the element does
		/// not appear in the help keywords dictionary then "" is returned.
		/// </summary>
		public virtual string GetHelpKeyword(ModelElement modelElement)
		{
			if (modelElement == null)
			{
				throw new ArgumentNullException(@"modelElement");
			}
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			Dictionary<string, string> map = this.helpKeywords;
			string helpKeyword;
			// Attempt to locate id based on full name.  The implementation class is
			// used int the case the element is a link.
			Type implType = modelElement.GetType();
			// The runtime type is matched exactly. A subclass whose own full name is not in the
			// map gets an empty string even when its base class has an entry.
			if (map.TryGetValue(implType.FullName, out helpKeyword))
			{
				return helpKeyword;
			}
			// No help keyword for this element.
			return string.Empty;
		}
		/// <summary>
		/// Method will attempt to generate a meaningful help topic id from the
		/// DomainRole name for theLinkDomainClass and the role name itself.
		/// </summary>
		/// <param name="domainRole">The domain role info for the element being queried.</param>
		/// <returns>Help topic id associated with the link class or string.Empty if the value does not
		/// appear in the dictionary.</returns>
		public virtual string GetDomainRoleHelpKeyword(Microsoft.VisualStudio.Modeling.DomainRoleInfo domainRole)
		{
			if (domainRole == null)
			{
				throw new ArgumentNullException(@"domainRole");
			}
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			Dictionary<string, string> map = this.helpKeywords;
			string helpKeyword;
			// The key is the relationship's implementation class full name, a colon, then the role
			// name, e.g. dratenix.Dsl.PersistentObjectBaseHasMethods:Method for a role named
			// Method.
			if (map.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + @":" + domainRole.Name, out helpKeyword))
			{
				return helpKeyword;
			}
			return string.Empty;
		}
		/// <summary>
		/// Method will attempt to generate a meaningful help topic id from the
		/// DomainProperty name and the DomainClass.  This method will generate
		/// a help topic id for propertyname and classname ie propertyname:classname.
		/// </summary>
		/// <param name="domainProperty">Domain relationship.</param>
		/// <returns>Help topic id associated with the property dialog tab or string.Empty if
		/// the value does not appear in the dictionary.</returns>
		public virtual string GetDomainPropertyHelpKeyword(Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainProperty)
		{
			if (domainProperty == null)
			{
				throw new ArgumentNullException(@"domainProperty");
			}
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			Dictionary<string, string> map = this.helpKeywords;
			string helpKeyword;
			// The key puts the owning class's full name before the property name, so entries must
			// be added as ClassFullName:PropertyName.
			if (map.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + @":" + domainProperty.Name, out helpKeyword))
			{
				return helpKeyword;
			}
			return string.Empty;
		}
	}
	/// <summary>
	/// Help keyword helper class for the Dsl.
	/// </summary>
	public class dratenixHelpKeywordHelper : dratenixHelpKeywordHelperBase
	{
		/// <summary>
		/// Protected constructor - instance can be accessed only from the derived class.
		/// </summary>
		protected dratenixHelpKeywordHelper()
		{
		}
		/// <summary>
		/// Read the helpkeyword via a static property.
		/// </summary>
		public static dratenixHelpKeywordHelper Instance
		{
			get
			{
				return null;
			}
		}

	}
}
