using System;
using System.Collections.Generic;
using System.Reflection;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a collection of IProjectAssemblyReference instances.
	/// </summary>
	public interface IProjectAssemblyReferenceCollection : IObservableCollection<IProjectAssemblyReference>, IList<IProjectAssemblyReference> {
		
		/// <summary>
		/// Adds an IProjectAssemblyReference for the specified IAssembly to the project.
		/// </summary>
		/// <param name="assembly">The IAssembly to be added.</param>
		IProjectAssemblyReference Add(IAssembly assembly);

		/// <summary>
		/// Adds an IProjectAssemblyReference for the specified Assembly.
		/// </summary>
		/// <param name="assembly">The Assembly to be added.</param>
		IProjectAssemblyReference Add(Assembly assembly);

		/// <summary>
		/// Adds the specified AssemblyName.
		/// </summary>
		/// <param name="assembly">The Assembly to be added.</param>
		/// <param name="assemblyName">The AssemblyName of the assembly that is to be added.</param>
		IProjectAssemblyReference Add(Assembly assembly, IAssemblyName assemblyName);

		/// <summary>
		/// Adds an IProjectAssemblyReference for an .NET Assembly that is downloaded from the Global Assembly Cache (GAC) using its full name.
		/// </summary>
		/// <param name="fullName">The full name of the assembly to add.</param>
		IProjectAssemblyReference Add(string fullName);

		/// <summary>
		/// Adds an IProjectAssemblyReference for an assembly located at the specified path.
		/// </summary>
		/// <param name="path">The path of the assembly that is to be added.</param>
		IProjectAssemblyReference AddFrom(string path);

		/// <summary>
		/// Enumerates all assemblies currently attached to the application's AppDomain.
		/// </summary>
		/// <returns>An IEnumerable of the IProjectAssemblyReferences that were added.</returns>
		IEnumerable<IProjectAssemblyReference> AddAllInAppDomain();

		/// <summary>
		/// Adds the MsCorLib assembly reference, but locates all the version-specific .Net framework assemblies.
		/// </summary>
		/// <returns>An IProjectAssemblyReference representing the MsCorLib assembly reference that was added.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cor"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ms")]
		IProjectAssemblyReference AddMsCorLib();

		/// <summary>
		/// Gets the IProjectAssemblyReference with the specified assembly name.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers")]
		IProjectAssemblyReference this[IAssemblyName assemblyName] { get; }

		/// <summary>
		/// Gets the IProjectAssemblyReference with the specified full name.
		/// </summary>
		IProjectAssemblyReference this[string fullName] { get; }

	}

}
