using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;

namespace dorbevo.Modelling.Components.DslPackage
{
	/// <summary>
	/// Provides an explorer interface for domain model information.
	/// </summary>
	class ComponentsDesignerExplorer : ComponentsDesignerExplorerBase
	{
		/// <summary>
		/// Created by the explorer tool window, which passes itself as the service provider.
		/// </summary>
		public ComponentsDesignerExplorer(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
