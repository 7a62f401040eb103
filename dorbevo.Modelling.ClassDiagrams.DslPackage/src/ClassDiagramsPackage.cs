using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.Management;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.TextTemplating.VSHost;


namespace dorbevo.Modelling.ClassDiagrams.DslPackage
{
  /// <summary>
  /// This attribute registers package load key when built with VSSDK 1.3 or later.
  /// Package load keys are used to localize the package name which is displayed on the Help - About dialog.
  /// VSSDK 1.0/1.1 will just ignore this attribute.
  /// </summary>
  [Microsoft.VisualStudio.Shell.ProvideLoadKey("Standard", "1.0.0.0", "modelling tools class diagrams", "Sample Vendor Ltd", 1)]	
  [Microsoft.VisualStudio.Shell.ProvideMenuResource("1000.ctmenu", 1)]	
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "Generated code.")]
  [ProvideToolboxItemsAttribute(2)]
  [ProvideDirectiveProcessor(typeof(DorbevoClassDiagramDirectiveProcessor), "DorbevoClassDiagramDirectiveProcessor", "A directive processor that provides access to DorbevoClassDiagram files")]
  [Guid("e1e71346-40b9-4c74-af93-18aca228a517")]
  internal sealed class ClassDiagramsPackage : ClassDiagramsPackageBase
  {
  	/// <summary>Initializes a new instance of the <see cref="ClassDiagramsPackage"/> class.</summary>
  	public ClassDiagramsPackage()
  	{
  	}
  }
}
