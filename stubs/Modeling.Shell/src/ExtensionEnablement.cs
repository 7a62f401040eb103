// Stands in for the DSL Tools runtime's shell (Microsoft.VisualStudio.Modeling.Sdk.Shell): registration of extension
// commands found through Visual Studio's MEF catalog. There is no such catalog here (ModelingCompositionContainer gives
// none), so no extension commands are registered.
using System;

namespace Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement
{
	public abstract class CommandExtensionRegistrar
	{
		protected abstract Guid CommandSetGuid { get; }
		protected abstract int CommandExtensionDefaultStartId { get; }
		protected abstract string MetadataFilter { get; }

		public void Initialize(ModelingPackage package)
		{
		}
	}
}
