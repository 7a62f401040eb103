namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text;
	
	/// <summary>
	/// Represents documentation for a  <see cref="ITypeDefinition"/> or <see cref="ITypeMemberDefinition"/>. 
	/// </summary>
	public interface IDocumentationProvider {

		/// <summary>
		/// Gets the parameter documentation.
		/// </summary>
		/// <param name="name">The name of the parameter.</param>
		/// <returns>A string containing the documentation for the specified parameter.</returns>
		string GetParameter(string name);

		/// <summary>
		/// Gets the summary documentation.
		/// </summary>
		/// <returns>A string containing the summary documentation.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		string GetSummary();

		/// <summary>
		/// Gets the type parameter documentation.
		/// </summary>
		/// <param name="name">The name of the type parameter.</param>
		/// <returns>A string containing the documentation for the specified type parameter.</returns>
		string GetTypeParameter(string name);
	}
}
