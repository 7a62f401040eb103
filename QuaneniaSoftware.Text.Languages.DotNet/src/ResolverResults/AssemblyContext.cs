namespace ResolverResults
{
    using System;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

	/// <summary>
	/// Represents a resolved project assembly.
	/// </summary>
	internal class AssemblyContext
	{
		/// <summary>
		/// Keeps the assembly and its global-namespace root together, so resolving can start from
		/// the namespace root without looking it up again.
		/// </summary>
		private IAssembly assembly;
		private ResolutionContext.Candidate globalNamespaceNode;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyContext"/> class.
		/// </summary>
		/// <param name="assembly">The <see cref="IProjectAssembly"/> this instance represents.</param>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="assembly"/> is a <see langword="null"/> reference (<c>Nothing</c> in Visual Basic).</para>
		/// </exception>
		public AssemblyContext(IProjectAssembly assembly)
		{
			if (assembly == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5766));

			this.assembly = assembly;
			// The global-namespace entry is built once, when the object is constructed, and every
			// later request for the root scope gets this same object.
			this.globalNamespaceNode = new ResolutionContext.NamespaceEntry(assembly.GlobalNamespace);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyContext"/> class.
		/// </summary>
		/// <param name="assemblyRef">The <see cref="IProjectAssemblyReference"/> this instance represents.</param>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="assemblyRef"/> is a <see langword="null"/> reference (<c>Nothing</c> in Visual Basic).</para>
		/// </exception>
		public AssemblyContext(IProjectAssemblyReference assemblyRef)
		{
			if (assemblyRef == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(23654));

			// Only the reference is checked for null; its Assembly is dereferenced on the next
			// line, so a reference that has no assembly throws there.
			this.assembly = assemblyRef.Assembly;
			this.globalNamespaceNode = new ResolutionContext.NamespaceEntry(this.assembly.GlobalNamespace);
		}

		/// <summary>
		/// Gets the <see cref="IAssembly"/> that this instance represents.
		/// </summary>
		/// <value>The <see cref="IAssembly"/> that this instance represents.</value>
		public IAssembly Assembly { get { return this.assembly; } }

		/// <summary>
		/// Gets the root <see cref="ResolutionContext.Candidate"/> that represents the assembly's global namespace.
		/// </summary>
		/// <value>The root <see cref="ResolutionContext.Candidate"/> that represents the assembly's global namespace.</value>
		public ResolutionContext.Candidate GlobalNamespaceScope { get { return this.globalNamespaceNode; } }
		
		/// <summary>
		/// Gets a <see cref="String"/> representation of this instance.
		/// </summary>
		/// <returns>A <see cref="String"/> representation of this instance.</returns>
		public override string ToString()
		{
			IAssembly assembly = this.assembly;
			return assembly.ToString();
		}
	}
}
