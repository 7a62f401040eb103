namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	using System;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
	using Diagnostics;

	/// <summary>
	/// Represents an assembly being built in a C# project.
	/// </summary>
	public class CSharpProjectAssembly : ProjectAssembly
	{
		private ProjectAssemblyResolver resolver;

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpProjectAssembly"/> class.
		/// </summary>
		/// <param name="name">The name of the assembly.</param>
		public CSharpProjectAssembly(string name) : this(new AssemblyName(name)) { }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpProjectAssembly"/> class.
		/// </summary>
		/// <param name="assemblyName">An <see cref="IAssemblyName"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="assemblyName"/> is <c>null</c>.</exception>
		public CSharpProjectAssembly(IAssemblyName assemblyName) : base(assemblyName) {}

		/// <summary>
		/// Gets a value indicating whether the language is case sensitive.
		/// </summary>
		protected override bool IsLanguageCaseSensitive
		{ 
			get
			{ 
				// C# identifiers are case sensitive, so source file indexing and name lookup
				// compare names exactly.
				return true;
			} 
		}
		
		/// <summary>
		/// Gets the resolver.
		/// </summary>
		/// <value>The <see cref="IResolver"/>.</value>
		public override IResolver Resolver
		{
			get
			{
				// Created on first access and then reused, so every caller gets the same resolver
				// for this assembly.
				return this.resolver = (this.resolver ?? new ProjectAssemblyResolver(this));
			}
		}
	}
}
