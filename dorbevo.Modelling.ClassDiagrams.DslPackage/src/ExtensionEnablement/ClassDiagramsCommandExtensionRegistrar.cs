using System.ComponentModel.Composition;

namespace dorbevo.Modelling.ClassDiagrams.DslPackage.ExtensionEnablement
{
	/// <summary>
	/// This class helps to register the command extensions for the DSL
	/// Create Extension registration files during the installation of the VSPackage.    
	/// </summary>
	internal class ClassDiagramsCommandExtensionRegistrar : ClassDiagramsCommandExtensionRegistrarBase
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public ClassDiagramsCommandExtensionRegistrar() :
			base()
		{
		}
	}
}
