using System;

using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;


namespace dorbevo.Modelling.StateDiagrams.DslPackage
{
	/// <summary>
	/// Provides the Load / Save behavior for a StateDiagramsDocData.
	/// </summary>
	class StateDiagramsDocData : StateDiagramsDocDataBase
	{
		#region Constructors
		/// <summary>
		/// Creates an instance
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		/// <param name="editorFactoryId">Editor factory ID</param>
		public StateDiagramsDocData(IServiceProvider serviceProvider, Guid editorFactoryId) : base(serviceProvider, editorFactoryId)
		{
		}
		#endregion
	}
}
