using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dratenix.DslPackage
{
	/// <summary>
	/// Base class of the editor factory. Creates the DocData and the DocView of the model.
	/// </summary>
	internal abstract class dratenixEditorFactoryBase : ModelingEditorFactory
	{
		/// <summary>
		/// Base factory that builds the doc data and view for .dratenix files.
		/// </summary>
		protected dratenixEditorFactoryBase(IServiceProvider serviceProvider) : base(serviceProvider)
		{}

		/// <summary>
		/// Creates the DocData for the given file
		/// </summary>
		public override ModelingDocData CreateDocData(string fileName, IVsHierarchy hierarchy, uint itemId)
		{
			// The doc data is tagged with this factory's GUID whatever the file name, hierarchy or
			// item id, so every file opens through the same editor.
			return new dratenixDocData(this.ServiceProvider, typeof(dratenixEditorFactory).GUID);
		}

		/// <summary>
		/// Creates the DocView for the given DocData
		/// </summary>
		protected override ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption)
		{
			// An empty caption leaves the editor caption to the shell's default.
			editorCaption = string.Empty;
			return new dratenixDocView(docData, this.ServiceProvider);
		}
	}

	/// <summary>
	/// EditorFactory class for the model. This class creates the DocData
	/// and the document views for the model.
	/// </summary>
	[Guid("1417b8fd-c9dc-48cd-85b1-b7ffd81eebb9")]
	internal class dratenixEditorFactory : dratenixEditorFactoryBase
	{
		#region Constructor
		/// <summary>
		/// dratenixEditorFactory Constructor
		/// </summary>
		/// <param name="serviceProvider">IServiceProvider</param>
		public dratenixEditorFactory(IServiceProvider serviceProvider) : base(serviceProvider)
		{}
		#endregion
	}
}
