using System;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Microsoft.VisualStudio.Modeling.Shell;

namespace dratenix.DslPackage
{
	/// <summary>
	/// Document data for one model file; all loading and saving comes from dratenixDocDataBase, so this
	/// class only fixes the editor factory identity.
	/// </summary>
	internal class dratenixDocData : dratenixDocDataBase
	{
		#region Constructor
		/// <summary>
		/// DocData constructor
		/// </summary>
		/// <param name="serviceProvider">Service provider.</param>
		/// <param name="editorFactoryId">Editor factory ID.</param>
		public dratenixDocData(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}
		#endregion
	}
}
