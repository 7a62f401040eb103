namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {

	using QuaneniaSoftware.Text;
	using System;
	using System.Reflection;

	/// <summary>
	/// Represents a repository of loaded binary assemblies.
	/// </summary>
	/// <remarks>Use <see cref="AssemblyRepository"/> to obtain an <see cref="IAssemblyRepository"/> instance.</remarks>
	public interface IAssemblyRepository {

		/// <summary>
		/// Adds an assembly to the repository.
		/// </summary>
		/// <param name="assembly">An <see cref="IBinaryAssembly"/> instance.</param>
		void Add(IBinaryAssembly assembly);

		/// <summary>
		/// Loads an assembly based on a reflection <see cref="Assembly"/> reference.
		/// </summary>
		/// <returns>The loaded <see cref="IBinaryAssembly"/> instance.</returns>
		/// <remarks>If a binary assembly instance loaded from the specified <see cref="Assembly"/> reference is found in
		/// the repository, that instance is returned.</remarks>
		IBinaryAssembly Load(Assembly assembly);

		/// <summary>
		/// Loads an assembly based on a reflection <see cref="Assembly"/> reference.
		/// </summary>
		/// <param name="assemblyName">The <see cref="IAssemblyName"/> corresponding to the assembly reference.</param>
		/// <returns>The loaded <see cref="IBinaryAssembly"/> instance.</returns>
		/// <remarks>If a binary assembly instance loaded from the specified <see cref="Assembly"/> reference is found in
		/// the repository, that instance is returned.</remarks>
		IBinaryAssembly Load(Assembly assembly, IAssemblyName assemblyName);

		/// <summary>
		/// Returns the <see cref="IBinaryAssembly"/> identified by the specified full name.
		/// </summary>
		/// <param name="fullName">The full name of the assembly.  This can be, for example, the result of
		/// <see cref="System.Reflection.Assembly.FullName"/>.</param>
		/// <returns>An <see cref="IBinaryAssembly"/> instance if successful; otherwise, null.</returns>
		/// <exception cref="ArgumentNullException">The fullName argument is null.</exception>
		IBinaryAssembly Load(string fullName);

		/// <summary>
		/// Loads an assembly based on path to a compiled assembly presumably residing in the same directory as the
		/// calling assembly.
		/// </summary>
		/// <param name="path">The path to the asembly.</param>
		/// <returns>The loaded <see cref="IBinaryAssembly"/> instance.</returns>
		/// <remarks>If a binary assembly instance loaded from the specified path is found in the repository, that
		/// instance is returned.</remarks>
		IBinaryAssembly LoadFrom(string path);

		/// <summary>
		/// Prunes assembly references not referenced from other parts of the repository.
		/// </summary>
		void PruneCache();

		/// <summary>
		/// Removes an assembly from the repository.
		/// </summary>
		/// <param name="assembly">An <see cref="IBinaryAssembly"/> instance.</param>
		void Remove(IBinaryAssembly assembly);
	}
}
