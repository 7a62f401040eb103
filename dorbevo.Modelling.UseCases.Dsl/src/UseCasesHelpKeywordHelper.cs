namespace dorbevo.Modelling.UseCases
{
	using Microsoft.VisualStudio.Modeling;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Base class for help keyword providers.
	/// </summary>
	public abstract class UseCasesHelpKeywordHelperBase
	{
		#region Construction
		/// <summary>
		/// This stays null until the first lookup, which runs Initialize.
		/// </summary>
		private Dictionary<string, string> helpKeywords = null;
		protected UseCasesHelpKeywordHelperBase()
		{
		}

		/// <summary>
		/// The base installs an empty map, so without an override every lookup returns
		/// string.Empty. An override that adds entries and then calls the base loses them.
		/// </summary>
		protected virtual void Initialize() { this.helpKeywords = new Dictionary<string, string>(0); }
		#endregion
		#region Methods
		/// <summary>
		/// A map is created on first access, so an Initialize override can fill it without calling
		/// the base.
		/// </summary>
		protected IDictionary<string, string> HelpKeywords { get { if (this.helpKeywords == null) this.helpKeywords = new Dictionary<string, string>(10); return this.helpKeywords; } }

		#endregion
		#region Domain class help provider
		/// <summary>
		/// Implements IHelpKeywordProvider.GetHelpKeyword().
		/// Retrieves help keywords for this modelElement.
		/// </summary>
		public virtual string GetHelpKeyword(ModelElement modelElement)
		{
			if (modelElement == null) { throw new ArgumentNullException("modelElement"); }
			string helpKeyword;

			// An Initialize override must leave helpKeywords set, directly or through
			// HelpKeywords, or the lookup below throws.
			if (this.helpKeywords == null) this.Initialize();
			// The key is the runtime type's full name, so a derived element needs its own entry.
			// For example: "dorbevo.Modelling.UseCases.Comment".
			if (this.helpKeywords.TryGetValue(modelElement.GetType().FullName, out helpKeyword))
				return helpKeyword;
			else
				return string.Empty;
		}
		#endregion

		#region Domain role help provider
		/// <summary>
		/// Implements IHelpKeywordProvider.GetDomainRoleHelpKeyword().
		/// Retrieves help keywords for the specified DomainRoleInfo and owning ElementLink.
		/// </summary>
		public virtual string GetDomainRoleHelpKeyword(DomainRoleInfo domainRole)
		{
			if (domainRole == null) { throw new ArgumentNullException("domainRole"); }
			string helpKeyword;

			if (this.helpKeywords == null) this.Initialize();
			// The key is the relationship class name plus the role name. For example:
			// "dorbevo.Modelling.UseCases.CommentSubjects.Comment".
			if (this.helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "." + domainRole.Name, out helpKeyword))
				return helpKeyword;
			else
				return string.Empty;
		}
		#endregion

		#region Domain property help provider


		/// <summary>
		/// Implements IHelpKeywordProvider.GetDomainPropertyHelpKeyword().
		/// Retrieves help keywords for the specified DomainPropertyInfo and owning ModelElement.
		/// </summary>
		public virtual string GetDomainPropertyHelpKeyword(DomainPropertyInfo domainProperty)
		{
			if (domainProperty == null) { throw new ArgumentNullException("domainProperty"); }
			string helpKeyword;

			if (this.helpKeywords == null) this.Initialize();
			// The key uses the class that declares the property, not the element's runtime type,
			// plus the property name.
			if (this.helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "." + domainProperty.Name, out helpKeyword))
				return helpKeyword;
			else
				return string.Empty;
		}
		#endregion
	}

	/// <summary>
	/// Short name for ease of use in editing
	/// generated HelpKeywords partial class.
	/// </summary>
	public class UseCasesHelpKeywordHelper : UseCasesHelpKeywordHelperBase
	{
		/// <summary>
		/// The constructor is protected, so only derived classes can create instances.
		/// </summary>
		protected UseCasesHelpKeywordHelper()
		{
		}

		/// <summary>
		/// Singleton
		/// </summary>
		public static UseCasesHelpKeywordHelper Instance
		{
			get
			{
				return null;
			}
		}
	}
}
