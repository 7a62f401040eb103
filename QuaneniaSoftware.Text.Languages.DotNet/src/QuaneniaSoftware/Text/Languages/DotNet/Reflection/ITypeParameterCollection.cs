using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a collection of ITypeParameter instances.
	/// </summary>
	public interface ITypeParameterCollection : IObservableCollection<ITypeParameter>, IList<ITypeParameter> {
		
		/// <summary>
		/// Gets the type parameter that matches the specified name.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1023:IndexersShouldNotBeMultidimensional")]
		ITypeParameter this[string name, bool caseSensitive] { get; }

	}

}
