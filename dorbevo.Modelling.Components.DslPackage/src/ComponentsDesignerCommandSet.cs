using System;

namespace dorbevo.Modelling.Components.DslPackage
{
	/// <summary>
	/// Partial class from the Diagram.generated.cs
	/// </summary>
	internal partial class ComponentsDesignerCommandSet : ComponentsDesignerCommandSetBase
	{
		#region Constructor
		/// <summary>
		/// ComponentsDesignerCommandSet Constructor
		/// </summary>
		/// <param name="serviceProvider">An IServiceProvider instance</param>
		public ComponentsDesignerCommandSet(IServiceProvider serviceProvider) : base(serviceProvider)
		{
		}
		#endregion
	}
}
