using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security.Policy;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;
using Microsoft.VisualStudio.Shell.Interop;
using dorbevo.Modelling.ClassDiagrams;

namespace dorbevo.Modelling.ClassDiagrams.DslPackage
{
	#region EditorFactoryBase class
	/// <summary>
	/// Base EditorFactory (cannot be constructed directly)
	/// </summary>
	internal abstract class ClassDiagramsEditorFactoryBase : ModelingEditorFactory
	{
		#region Constructor
		/// <summary>
		/// EditorFactory constructor
		/// </summary>
		/// <param name="serviceProvider">service provider</param>
		protected ClassDiagramsEditorFactoryBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
		#endregion
		/// <summary>
		/// Create a doc data object to wrap our document data.
		/// </summary>
		/// <param name="fileName">file name</param>
		/// <param name="hierarchy">hierarchy doc data</param>
		/// <param name="itemId">item id for doc data</param>
		/// <returns>ClassDiagramsDocData instance</returns>
		public override ModelingDocData CreateDocData(string fileName, IVsHierarchy hierarchy, uint itemId)
		{
			// The file name, hierarchy and item id are not used. Every document gets the same
			// factory GUID, so it must match the Guid attribute on ClassDiagramsEditorFactory.
			return new ClassDiagramsDocData(ServiceProvider, typeof(ClassDiagramsEditorFactory).GUID);
		}
		/// <summary>
		/// Create a doc view.
		/// </summary>
		/// <param name="docData">doc data</param>
		/// <param name="physicalView">view id</param>
		/// <param name="editorCaption">editor caption</param>
		/// <returns>ClassDiagramsDocView instance</returns>
		protected override ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption)
		{
			// With an empty caption, the shell's default window caption is used.
			editorCaption = string.Empty;
			// Every physical view gets the same diagram view class.
			return new ClassDiagramsDocView(docData, ServiceProvider);
		}
	}
	#endregion
	/// <summary>
	/// Editor factory.
	/// </summary>
	[Guid("2c76d83e-9cc3-4135-85d0-d66c95737d98")]
	internal class ClassDiagramsEditorFactory : ClassDiagramsEditorFactoryBase
	{
		#region Constructor
		/// <summary>
		/// EditorFactory constructor
		/// </summary>
		/// <param name="serviceProvider">service provider</param>
		public ClassDiagramsEditorFactory(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
		#endregion
	}
}
