using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a collection of ITypeReference instances.
	/// </summary>
	public interface ITypeReferenceCollection : IObservableCollection<ITypeReference>, IList<ITypeReference> {
		
		/// <summary>
		/// Gets the type reference that matches the specified name.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1023:IndexersShouldNotBeMultidimensional")]
		ITypeReference this[string name, bool caseSensitive] { get; }

	}

}
