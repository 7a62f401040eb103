/*
 * Declares two private fields of a partial class: a case-sensitivity flag and an IAssemblyName.
 */
namespace ReflectionModel {
	using System.Diagnostics.CodeAnalysis;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
	
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	internal partial class AssemblyNameMatcher {
		private bool isCaseSensitive;
		private IAssemblyName assemblyName;
	}
}
