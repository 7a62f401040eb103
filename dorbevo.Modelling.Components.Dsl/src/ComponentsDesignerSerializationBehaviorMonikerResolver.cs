/*
 * Adapts the library's SimpleMonikerResolver so that moniker support and qualified names come from
 * the per-class XML serializers in a DomainXmlSerializerDirectory. Both lookups go through the
 * directory by domain class id. Resolution problems are recorded as serialization messages, and
 * then passed to the base handling where the override calls it. The derived resolver only forwards
 * its constructor.
 */
using Microsoft.VisualStudio.Modeling;
using System;
using System.Diagnostics;
using System.Resources;

namespace dorbevo.Modelling.Components
{
	// A DomainModelNameResolver based on the libraries's SimpleMonikerResolver.
	// This makes monikers a bit more readable than those directly generated
	// by the SimpleMonikerResolver.
	public class ComponentsDesignerSerializationBehaviorMonikerResolverBase : SimpleMonikerResolver
	{
		private DomainXmlSerializerDirectory directory;

		public ComponentsDesignerSerializationBehaviorMonikerResolverBase(Store store, DomainXmlSerializerDirectory directory)
			: base(store)
		{
			// The directory is required up front because every later lookup depends on it, though
			// the overrides still guard against null.
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			this.directory = directory;
		}

		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			if (IsDisposed || directory == null || domainClassInfo == null)
			{
				return false;
			}
			// A class can be monikerized only when a serializer is registered for its id and that
			// serializer has a non-empty moniker tag name. Otherwise false is returned, as it is
			// after disposal or for null input.
			var domainClassXmlSerializer = directory.GetSerializer(domainClassInfo.Id);
			return
				domainClassXmlSerializer != null &&
				!String.IsNullOrEmpty(domainClassXmlSerializer.MonikerTagName);
		}

		protected override string CalculateQualifiedName(ModelElement mel)
		{
			if (IsDisposed || directory == null || mel == null)
			{
				return String.Empty;
			}
			// The name stays empty when no serializer is registered for the element's class, so
			// callers get an empty string rather than null.
			string partiallyQualifiedName = String.Empty;
			var domainClassXmlSerializer = directory.GetSerializer(mel.GetDomainClass().Id);
			if (domainClassXmlSerializer != null)
			{
				partiallyQualifiedName = domainClassXmlSerializer.CalculateQualifiedName(directory, mel);
			}
			return partiallyQualifiedName;
		}

		protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			// This override only records the message; unlike the duplicate-link and ambiguous
			// cases, it does not call the base handler.
			if (serializationResult != null)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
			}
		}

		protected override void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.MonikerResolvedToDuplicateLink(serializationResult, moniker);
			}
			// The base handling runs even when no result was given to record the message in.
			base.OnMonikerResolvedToDuplicateLink(serializationResult, moniker);
		}

		protected override void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			if (context != null)
			{
				ComponentsDesignerSerializationBehaviorSerializationMessages.AmbiguousMoniker(context, moniker, element1, element2);
			}
			base.OnAmbiguousMoniker(context, moniker, element1, element2);
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override string UnresolvedMonikerExceptionMessage
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				ResourceManager resourceManager = ComponentsDesignerSerializationBehaviorSerializationMessages.ResourceManager;
				// The message text is read from the serialization messages resource table under
				// the key UnresolvedMonikerException.
				return resourceManager.GetString("UnresolvedMonikerException");
			}
		}
	}

	// ComponentsDesignerSerializationBehaviorMonikerResolver just uses the existing
	// ComponentsDesignerSerializationBehaviorMonikerResolverBase class to provide
	// a DomainModelNamer.
	public class ComponentsDesignerSerializationBehaviorMonikerResolver : ComponentsDesignerSerializationBehaviorMonikerResolverBase
	{
		public ComponentsDesignerSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
			: base(store, directory)
		{
		}
	}
}
