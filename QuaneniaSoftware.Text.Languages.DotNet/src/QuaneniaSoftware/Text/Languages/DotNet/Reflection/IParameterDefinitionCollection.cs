namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Utility;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Represents a collection of <see cref="IParameterDefinition'/> instances.
	/// </summary>
	public interface IParameterDefinitionCollection : IObservableCollection<IParameterDefinition> {
		
		/// <summary>
		/// Returns the specified item by its name or returns a null reference if it does not exist.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1023:IndexersShouldNotBeMultidimensional")]
		IParameterDefinition this[string name, bool caseSensitive] { get; }
	}
}
