using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a collection of ITypeDefinition instances.
	/// </summary>
	public interface ITypeDefinitionCollection : IObservableCollection<ITypeDefinition>, IList<ITypeDefinition> {
		
		/// <summary>
		/// Gets the type definition that matches the specified name.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1023:IndexersShouldNotBeMultidimensional")]
		ITypeDefinition this[string name, bool caseSensitive] { get; }

	}

}
