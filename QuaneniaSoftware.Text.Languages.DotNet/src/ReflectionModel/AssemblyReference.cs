using System.Diagnostics.CodeAnalysis;

using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel
{
	/// <summary>
	/// Reference that wraps a single IAssembly; the assembly is set once in the constructor and
	/// cannot be changed afterwards.
	/// </summary>
	internal class AssemblyReference : IAssemblyReference, IProjectAssemblyReference
	{


		private IAssembly assembly;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyReference"/> class.
		/// </summary>
		/// <param name="assembly">The <see cref="IAssembly"/> the reference represents.</param>	
		[SuppressMessage("Microsoft.Design", "CA1062")]
		public AssemblyReference(IAssembly assembly)
		{
			this.Assembly = assembly;
		}

		/// <summary>
		/// Gets the <see cref="IAssembly"/> that the reference represents.
		/// </summary>
		/// <value>The <see cref="IAssembly"/> that the reference represents.</value>
		public IAssembly Assembly
		{
			get { return this.assembly; } 
			private set { this.assembly = value; } 
		}
		
		/// <summary>
		/// Gets the <see cref="IAssemblyName"/> for the referenced <see cref="IAssembly"/>.
		/// </summary>
		/// <value>The <see cref="IAssemblyName"/> for the referenced <see cref="IAssembly"/>.</value>
		public IAssemblyName AssemblyName
		{
			get
			{
				// A null assembly is accepted by the constructor, so the name falls back to null
				// here instead of throwing.
				if (this.Assembly != null)
					return this.Assembly.GetAssemblyName();
				
				return null;
			}
		}
		
	}
}
