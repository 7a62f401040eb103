using System;

namespace dorbevo.Modelling.StateDiagrams.DslPackage
{
	/// <summary>
	/// Provides a view of a StateDiagrams model as a tree control.
	/// </summary>
	class StateDiagramsExplorer : StateDiagramsExplorerBase
	{
		#region Constructors
		/// <summary>
		/// Creates an instance
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		public StateDiagramsExplorer(IServiceProvider serviceProvider) : base(serviceProvider)
		{
		}
		#endregion
	}
}
