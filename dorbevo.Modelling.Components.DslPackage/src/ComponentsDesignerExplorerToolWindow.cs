using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using System.ComponentModel.Design;

namespace dorbevo.Modelling.Components.DslPackage
{
	/// <summary>
	/// This class implements the tool window exposed by this package.
	/// </summary>
	[Guid("1c422ac5-6c99-4ebe-8aed-e7ba6532273f")]
	class ComponentsDesignerExplorerToolWindow : ComponentsDesignerExplorerToolWindowBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentsDesignerExplorerToolWindow"/> class.
		/// </summary>
		/// <param name="serviceProvider">A service provider providing access to application services.</param>
		public ComponentsDesignerExplorerToolWindow(IServiceProvider serviceProvider)
			: base (serviceProvider)
		{
		}
	}
}
