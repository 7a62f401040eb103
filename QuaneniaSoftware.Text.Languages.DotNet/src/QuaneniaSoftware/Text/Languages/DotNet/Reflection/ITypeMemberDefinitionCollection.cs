using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a collection of ITypeMemberDefinition instances.
	/// </summary>
	public interface ITypeMemberDefinitionCollection : IObservableCollection<ITypeMemberDefinition>, IList<ITypeMemberDefinition> {
		
		/// <summary>
		/// Gets an enumberable of the type member definition that match the specified name.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1023:IndexersShouldNotBeMultidimensional")]
		IEnumerable<ITypeMemberDefinition> this[string name, bool caseSensitive] { get; }

	}

}
