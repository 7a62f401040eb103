using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ActivityDiagram
{
	[Guid("13513209-fd58-4513-947d-2febe4ec5e2f")]
	internal partial class ActivityEditorFactory : ActivityEditorFactoryBase
	{
        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="serviceProvider">For integration with VSPackages. See ModelingEditorFactory.</param>
        public ActivityEditorFactory(IServiceProvider serviceProvider)
            : base(serviceProvider)
		{
		}

	} // end of ActivityEditorFactory class

	internal abstract partial class ActivityEditorFactoryBase : ModelingEditorFactory
	{
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serviceProvider">For integration with VSPackages. See ModelingEditorFactory.</param>
        protected ActivityEditorFactoryBase(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        /// <summary>
        /// See <see cref="ModelingEditorFactory.CreateDocData" />.
        /// </summary>
        public override ModelingDocData CreateDocData(string fileName, IVsHierarchy hierarchy, uint itemId)
        {
            // The docdata is tied to the derived factory's guid, so docdata created here always
            // reports ActivityEditorFactory, even when a subclass of the base creates it.
            return new ActivityDocData(ServiceProvider, typeof(ActivityEditorFactory).GUID);
        }

        /// <summary>
        /// See <see cref="ModelingEditorFactory.CreateDocView" />.
        /// </summary>
		protected override ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption)
		{
			// An empty caption adds nothing to the document window title.
			editorCaption = String.Empty;
            // Every physical view gets the same single-diagram view; physicalView is not checked.
            return new ActivityDocView(docData, ServiceProvider);
		}
	} // end of ActivityEditorFactoryBase class
}
