namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Utility;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Represents a collection of <see cref="INamespaceDefinition"/> instances.
	/// </summary>
	public interface INamespaceDefinitionCollection : IObservableCollection<INamespaceDefinition> {
		
		/// <summary>
		/// Returns the specified item by its name or returns a <b>null</b> reference if it does not exist.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1023:IndexersShouldNotBeMultidimensional")]
		INamespaceDefinition this[string name, bool caseSensitive] { get; }

	}

}
