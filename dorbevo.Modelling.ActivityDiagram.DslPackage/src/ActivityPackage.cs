#region Using directives

using System;
using System.ComponentModel.Design;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using dorbevo.Modelling.ActivityDiagram.ExtensionEnablement;
#endregion

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// This class implements the package exposed by this assembly.
	/// </summary>
	[ProvideToolboxItemsAttribute(2)]
	[Guid("bc3d6a2e-117b-4341-9c82-14da4d769a97")]
	[ProvideMenuResource("1000.ctmenu", 1)]
	[ProvideLoadKeyAttribute("Standard", "1.0.0.0", "dorbevo modelling tools activity diagrams", "dorbevo engineering GmbH", 1)]
	[ProvideDirectiveProcessor(typeof(DorbevoActivityDiagramDirectiveProcessor), "DorbevoActivityDiagramDirectiveProcessor", "A directive processor that provides access to DorbevoActivityDiagram files")]
	internal sealed partial class ActivityPackage : ActivityPackageBase
	{
		/// <summary>
		/// Constructor of the 'class ActivityPackage' type.
		/// </summary>
		public ActivityPackage()
		{
		}
	}
}
