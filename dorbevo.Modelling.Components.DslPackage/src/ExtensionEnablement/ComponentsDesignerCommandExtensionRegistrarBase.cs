using System;
using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;

namespace dorbevo.Modelling.Components.DslPackage.ExtensionEnablement 
{
	internal abstract class ComponentsDesignerCommandExtensionRegistrarBase : CommandExtensionRegistrar 
	{
		/// <summary>
		/// Must match the command set GUID in Constants so extension commands join the same menu
		/// group.
		/// </summary>
		private readonly Guid commandSetGuid = new Guid(Constants.ComponentsDesignerCommandSetId);

		protected override Guid CommandSetGuid 
		{
			get 
			{
				return commandSetGuid;
			}
		}
 
		/// <summary>
		/// Extension command IDs start here, above the IDs that code adds to this command set, such
		/// as 0x200, 0x300 and the menu IDs.
		/// </summary>
		protected override int CommandExtensionDefaultStartId 
		{
			get 
			{
				//Note: this value should be changed if you add more commands in code (i.e. in the .cs files) to this command set
				return 16384;
			}
		}
 
		protected override string MetadataFilter 
		{
			get 
			{
				return global::dorbevo.Modelling.Components.ExtensionEnablement.ComponentsDesignerExtensionFilter.MefMetadataFilter;
			}
		}
	}
}
