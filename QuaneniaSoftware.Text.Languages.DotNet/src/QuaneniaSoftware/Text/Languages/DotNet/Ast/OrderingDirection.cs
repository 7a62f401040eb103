namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Parsing;
	
	/// <summary>
	/// Represents the various parser tree ordring directions.
	/// </summary>
	public enum OrderingDirection {
		/// <summary>
		/// An ascending order.
		/// </summary>
		Ascending = 0,
		/// <summary>
		/// A descending order.
		/// </summary>
		Descending = 1
	}
}
