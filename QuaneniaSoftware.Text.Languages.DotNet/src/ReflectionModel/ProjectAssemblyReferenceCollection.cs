using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;

// ReSharper disable once CheckNamespace
namespace ReflectionModel
{
	/// <summary>
	/// Project assembly references. Every add path ends in Add(IAssembly), which skips assemblies
	/// whose full name is already present.
	/// </summary>
	internal class ProjectAssemblyReferenceCollection : SimpleSynchronizedCollection<IProjectAssemblyReference>, IProjectAssemblyReferenceCollection
	{
		/// <summary>
		/// Adds an assembly to the collection.
		/// </summary>
		/// <param name="assembly">The assembly to add.</param>
		/// <returns>The added <see cref="IProjectAssemblyReference"/>.</returns>
		/// <exception cref="ArgumentNullException"><c>assembly</c> is <see langword="null" />.</exception>
		[SuppressMessage("Microsoft.Design", "CA1062")]
		public IProjectAssemblyReference Add(IAssembly assembly)
		{
			// Precondition check
			if (assembly == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5766));

			var assemblyName = assembly.GetAssemblyName();
			// A duplicate, or an assembly with no name, returns null instead of a reference, so
			// callers must treat null as "not added".
			if ((assemblyName == null) || (this[assemblyName.FullName] != null))
				return null;
			
			var result = new AssemblyReference(assembly);
			Add(result);
			return result;
		}

		/// <summary>
		/// Adds an assembly to the collection.
		/// </summary>
		/// <param name="assembly">The assembly to add.</param>
		/// <returns>The added <see cref="IProjectAssemblyReference"/>.</returns>
		public IProjectAssemblyReference Add(System.Reflection.Assembly assembly)
		{
			return Add(assembly, null);
		}

		/// <summary>
		/// Adds an assembly to the collection.
		/// </summary>
		/// <param name="assembly">The assembly to add.</param>
		/// <param name="assemblyName">The existing <see cref="IAssemblyName"/> that maps to the assembly.  This avoids loading the assembly again with the repository.</param>
		/// <returns>The added <see cref="IProjectAssemblyReference"/>.</returns>
		/// <exception cref="ArgumentNullException"><c>assembly</c> is <see langword="null" />.</exception>
		public IProjectAssemblyReference Add(System.Reflection.Assembly assembly, IAssemblyName assemblyName)
		{
			if (assembly == null)
				throw new System.ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5766));
			
			// With no ambient repository set, a new file-based repository is created on each call.
			var repository = AmbientAssemblyRepositoryProvider.Repository ?? new FileBasedAssemblyRepository(null);
			
			// The repository may fail to produce an assembly, and that case gives null, not an
			// exception.
			var binaryAssembly = repository.Load(assembly, assemblyName);
			if (binaryAssembly == null)
				return null;

			return Add(binaryAssembly);
		}
		
		/// <summary>
		/// Adds an assembly to the collection.
		/// </summary>
		/// <param name="fileName">The assembly file name to add.</param>
		/// <returns>The added <see cref="IProjectAssemblyReference"/>.</returns>
		public IProjectAssemblyReference Add(string fileName)
		{
			// fileName is not checked here; what happens on null depends on the repository's Load.
			var repository = AmbientAssemblyRepositoryProvider.Repository ?? new FileBasedAssemblyRepository(null);
			
			var binaryAssembly = repository.Load(fileName);
			if (binaryAssembly == null)
				return null;

			return Add(binaryAssembly);
		}

		/// <summary>
		/// Adds an assembly to the collection by means of its full path.
		/// </summary>
		/// <param name="fileName">The path of the assembly to add.</param>
		/// <returns>The added <see cref="IProjectAssemblyReference"/>.</returns>
		public IProjectAssemblyReference AddFrom(string fileName)
		{
			var repository = AmbientAssemblyRepositoryProvider.Repository ?? new FileBasedAssemblyRepository(null);
			
			// LoadFrom is used here, unlike Load in Add(string).
			var binaryAssembly = repository.LoadFrom(fileName);
			if (binaryAssembly == null)
				return null;

			return Add(binaryAssembly);
		}

		/// <summary>
		/// Adds all loaded assemblies to the collection.
		/// </summary>
		/// <returns>An <see cref="IEnumerable{T}"/> of the newly added <see cref="IProjectAssemblyReference"/>s.</returns>
		public IEnumerable<IProjectAssemblyReference> AddAllInAppDomain()
		{
			var result = new List<IProjectAssemblyReference>();
			
			// Assemblies already referenced are skipped, so the result holds only references that
			// are new.
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				var reference = this.Add(assembly);
				if (reference != null)
					result.Add(reference);
			}
			
			return result;
		}
		
		/// <summary>
		/// Adds the mscorlib assembly to the collection.
		/// </summary>
		/// <returns>An <see cref="IProjectAssemblyReference"/> instance.</returns>
		public IProjectAssemblyReference AddMsCorLib()
		{
			// The assembly that defines int serves as the core library.
			return Add(typeof(int).Assembly);
		}

		/// <summary>
		/// Gets the assembly reference with the specified name.
		/// </summary>
		/// <param name="assemblyName">An object used to uniquely identify the assembly.</param>
		/// <returns>An <see cref="IProjectAssemblyReference"/> instance or <see langword="null"/> if no assembly with that name exists.</returns>
		public IProjectAssemblyReference this[IAssemblyName assemblyName]
		{
			[SuppressMessage("Microsoft.Design", "CA1062")]
			get
			{
				if (assemblyName != null)
				{
					foreach (var assemblyReference in this)
					{
						if (assemblyReference != null)
						{
							// An IAssemblyName equality match is used here, unlike the string
							// indexer, which compares full names.
							if (assemblyName.Equals(assemblyReference.AssemblyName))
								return assemblyReference;
						}
					}
				}

				return null;
			}
		}
		
		/// <summary>
		/// Gets the assembly reference with the specified name.
		/// </summary>
		/// <param name="name">The full identity name of the assembly.</param>
		/// <returns>An <see cref="IProjectAssemblyReference"/> instance or <see langword="null"/> if no assembly with that name exists.</returns>
		public IProjectAssemblyReference this[string name]
		{
			get
			{
				foreach (var assemblyReference in this)
				{
					if (assemblyReference != null)
					{
						var reflectionAssemblyName = assemblyReference.AssemblyName;
						// Full names are compared ordinally and ignoring case, so names that
						// differ only in letter case count as the same assembly.
						if ((reflectionAssemblyName != null) && 
							(string.Compare(reflectionAssemblyName.FullName, name, StringComparison.OrdinalIgnoreCase) == 0))
							return assemblyReference;
					}
				}
				
				return null;
			}
		}
		
	}
}
