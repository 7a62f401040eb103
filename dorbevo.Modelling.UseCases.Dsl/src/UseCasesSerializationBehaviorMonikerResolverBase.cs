#region Resources

namespace dorbevo.Modelling.UseCases
{
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Moniker resolver base for UseCases serialization.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("DSL Tools", "2.0.0.0")]
	public class UseCasesSerializationBehaviorMonikerResolverBase : SimpleMonikerResolver
	{
		private DomainXmlSerializerDirectory directory;

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public UseCasesSerializationBehaviorMonikerResolverBase(Store store, DomainXmlSerializerDirectory directory)
			: base(store)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}

			this.directory = directory;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Checks if the specified DomainClassInfo can be monikerized.
		/// </summary>
		/// <param name="domainClassInfo">DomainClassInfo.</param>
		/// <returns>True if domainClassInfo can be monikerized; false, otherwise.</returns>
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			if (this.IsDisposed || this.directory == null || domainClassInfo == null)
			{
				return false;
			}

			DomainClassXmlSerializer serializer = this.directory.GetSerializer(domainClassInfo.Id);
			if (serializer != null)
			{
				return !string.IsNullOrEmpty(serializer.MonikerTagName);
			}

			return false;
		}

		/// <summary>
		/// Calculates the moniker name based on the specified element.
		/// </summary>
		/// <param name="mel">ModelElement.</param>
		/// <returns>Moniker name.</returns>
		protected override string CalculateQualifiedName(ModelElement mel)
		{
			if (this.IsDisposed || this.directory == null || mel == null)
			{
				return string.Empty;
			}

			string qualifiedName = string.Empty;
			DomainClassXmlSerializer serializer = this.directory.GetSerializer(mel.GetDomainClass().Id);
			if (serializer != null)
			{
				qualifiedName = serializer.CalculateQualifiedName(directory, mel);
			}

			return qualifiedName;
		}

		/// <summary>
		/// Called when moniker cannot be resolved.
		/// </summary>
		/// <param name="serializationResult">Serialization result.</param>
		/// <param name="moniker">Unresolved moniker.</param>
		protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
			{
				UseCasesSerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
			}
		}

		/// <summary>
		/// Called when moniker resolves to a duplicate link.
		/// </summary>
		/// <param name="serializationResult">Serialization result.</param>
		/// <param name="moniker">Moniker that resolves to a duplicate link.</param>
		protected override void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
			{
				UseCasesSerializationBehaviorSerializationMessages.MonikerResolvedToDuplicateLink(serializationResult, moniker);
			}
			else
			{
				base.OnMonikerResolvedToDuplicateLink(serializationResult, moniker);
			}
		}

		/// <summary>
		/// Called when moniker is ambiguous.
		/// </summary>
		/// <param name="context">Serialization context.</param>
		/// <param name="moniker">Ambiguous moniker.</param>
		/// <param name="element1">Element 1.</param>
		/// <param name="element2">Element 2.</param>
		protected override void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			// Write a serialization error message when serialization fails because of an ambiguous moniker
			if (context != null)
			{
				UseCasesSerializationBehaviorSerializationMessages.AmbiguousMoniker(context, moniker, element1, element2);
			}
			else
			{
				base.OnAmbiguousMoniker(context, moniker, element1, element2);
			}
		}

		/// <summary>
		/// Gets the message for unresolved moniker exceptions.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override string UnresolvedMonikerExceptionMessage
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return UseCasesSerializationBehaviorSerializationMessages.ResourceManager.GetString("UnresolvedMonikerException"); }
		}
		#endregion
	}
	#endregion
}
