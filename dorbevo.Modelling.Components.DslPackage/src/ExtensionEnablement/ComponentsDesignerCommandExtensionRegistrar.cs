/*
 * Registers command extensions using only settings inherited from its abstract base.
 */
namespace dorbevo.Modelling.Components.DslPackage.ExtensionEnablement 
{
	/// <summary>
	/// Adds nothing; the base supplies the command set GUID, start id 16384 and metadata filter.
	/// </summary>
	internal class ComponentsDesignerCommandExtensionRegistrar : ComponentsDesignerCommandExtensionRegistrarBase
	{
	}
}
