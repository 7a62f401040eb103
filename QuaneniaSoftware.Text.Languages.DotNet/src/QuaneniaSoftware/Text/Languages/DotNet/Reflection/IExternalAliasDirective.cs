namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text;
	
	/// <summary>
	/// Represents a metadata element that can be aliased by an external alias directive.
	/// </summary>
	public interface IExternalAliasDirective {
		/// <summary>
		/// Gets the external alias for the element.
		/// </summary>
		/// <value>A <see cref='string'/> that represents the external alias for the element.</value>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Alias")]
		string Alias { get; }
	}
}
