/*
 * Supplies the values that CommandExtensionRegistrar needs to register commands from extensions:
 * the command set GUID, the first numeric ID handed to such commands, and a metadata filter
 * string. The GUID comes from the same string resource that Constants uses, so extension commands
 * join the package's own command set.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;
using App.Strings;

namespace dratenix.DslPackage.ExtensionEnablement
{
    /// <summary>
    /// Registrar class to assist in command extension enablement.
    /// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification="This is a generated file.")]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This is a generated file.")]
    internal abstract class dratenixCommandExtensionRegistrarBase : CommandExtensionRegistrar
    {
		/// <summary>
		/// The GUID is parsed once per instance, and that parse throws if resource 934 is not in
		/// GUID format.
		/// </summary>
		private readonly Guid commandSetGuid = new Guid(StringResources.GetString(934));

		protected override Guid CommandSetGuid
		{
			get
			{
                return this.commandSetGuid;
			}
		}

        protected override int CommandExtensionDefaultStartId
        {
            get
            {
                // IDs for extension commands start at 0x4000, above every fixed command and menu
                // ID that Constants defines.
                return 0x4000;
            }
        }

        protected override string MetadataFilter
        {
            get
            {
                // The filter text is read from string resource 983 on each access.
                return StringResources.GetString(983);
            }
        }
    }
}
