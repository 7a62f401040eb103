// Stands in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling.ExtensionEnablement and
// Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement): the MEF extension points of the designers. No
// extensions are installed here, so the registrars and controllers hold only their filters.
using System;
using System.ComponentModel.Composition.Hosting;

namespace Microsoft.VisualStudio.Modeling.ExtensionEnablement
{
	public interface ICommandExtension
	{
	}

	public interface IExtensionLocator
	{
		System.Collections.Generic.IEnumerable<Type> GetExtendingDomainModels(Type domainModelType);
	}

	public class StandardExtensionLocator : IExtensionLocator
	{
		public StandardExtensionLocator(ExportProvider exportProvider) { ExportProvider = exportProvider; }
		public ExportProvider ExportProvider { get; }
		public System.Collections.Generic.IEnumerable<Type> GetExtendingDomainModels(Type domainModelType) { return Type.EmptyTypes; }
	}

	public class StandardSerializerLocator : ISerializerLocator
	{
		public StandardSerializerLocator(ExportProvider exportProvider) { ExportProvider = exportProvider; }
		public ExportProvider ExportProvider { get; }
	}

	public abstract class ValidationExtensionRegistrar
	{
		protected virtual string MetadataFilter { get { return null; } }
		protected const string ContainsDsl100Filter = "ContainsDsl100";
	}
}

namespace Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement
{
	public interface IGestureExtension
	{
	}

	public interface IGestureExtensionController
	{
	}

	public abstract class GestureExtensionController : IGestureExtensionController
	{
		protected virtual string MetadataFilter { get { return null; } }
	}
}
