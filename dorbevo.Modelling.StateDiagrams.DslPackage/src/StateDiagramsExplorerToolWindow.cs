using System;
using System.Runtime.InteropServices;


namespace dorbevo.Modelling.StateDiagrams.DslPackage
{
	/// <summary>
	/// Tool window that contains the model explorer.
	/// </summary>
	[Guid("0f930304-2dc6-4fab-a877-244291f3eaec")]
	class StateDiagramsExplorerToolWindow : StateDiagramsExplorerToolWindowBase
	{
		#region Constructors
		/// <summary>
		/// Creates an instance
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		public StateDiagramsExplorerToolWindow(IServiceProvider serviceProvider):base(serviceProvider)
		{
		}
		#endregion
	}
}
