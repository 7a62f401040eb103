namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text;
	
	/// <summary>
	/// Represents a metadata element that can be referenced by an aliased using directive.
	/// </summary>
	public interface IAliasedUsingDirective : IUsingDirective {
		/// <summary>
		/// Gets the using alias for the element.
		/// </summary>
		/// <value>A <see cref='string'/> that represents the using alias for the element.</value>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Alias")]
		string Alias { get; }
	}
}
