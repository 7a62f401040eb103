namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Parsing;
	
	/// <summary>
	/// Represents the various .NET Language variance annotations.
	/// </summary>
	public enum VarianceAnnotation {
		/// <summary>
		/// A invariant annotation.
		/// </summary>
		Invariant = 0,
		/// <summary>
		/// A coviariant annotation.
		/// </summary>
		Covariant = 1,
		/// <summary>
		/// A contravariant annotation.
		/// </summary>
		Contravariant = 2
	}
}
