namespace dorbevo.Modelling.UseCases
{
	using System;
	
	using Microsoft.VisualStudio.Modeling.Design;
		
	
	
	/// <summary>
	/// Helper for the toolbox items.
	/// </summary>
	public class UseCasesToolboxHelper : UseCasesToolboxHelperBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="serviceProvider">The given <see cref="System.IServiceProvider" />.</param>
		public UseCasesToolboxHelper(System.IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
