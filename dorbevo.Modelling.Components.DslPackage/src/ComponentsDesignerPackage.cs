/*
 * Sealed concrete package that adds only registration attributes; Initialize and the toolbox logic
 * come from ComponentsDesignerPackageBase. The attributes are read when the package is registered,
 * not at run time.
 */
using System;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Microsoft.VisualStudio.Shell.Interop;
using System.Runtime.InteropServices;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;

namespace dorbevo.Modelling.Components.DslPackage
{
	#region ComponentsDesignerPackage
	/// <summary>
	/// The toolbox items version is 2, and the menu resource is looked up by the name 1000.ctmenu.
	/// The directive processor lets text templates read component diagram files under the
	/// registered name.
	/// </summary>
	[ProvideToolboxItems(2)]
	[ProvideLoadKey("Standard", "1.0.0.0", "Sample modelling tools component diagrams", "Example Software Company", 1)]
	[ProvideMenuResource("1000.ctmenu", 1)]
	// Register ComponentsDesignerPackage as a Visual Studio DirectiveProcessor for T4 templates
	[ProvideDirectiveProcessor(typeof(DorbevoComponentDiagramDirectiveProcessor), "DorbevoComponentDiagramDirectiveProcessor", "A directive processor that provides access to DorbevoComponentDiagram files")]
	[Guid("46f8849c-c787-4193-8754-39d443917f33")]
	internal sealed class ComponentsDesignerPackage : ComponentsDesignerPackageBase
	{
	}

	#endregion
}
