namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Utility;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Represents a collection of <see cref="IBinaryAssemblyReference"/> instances.
	/// </summary>
	public interface IBinaryAssemblyReferenceCollection : IObservableCollection<IBinaryAssemblyReference> {
		
		/// <summary>
		/// Returns the specified item based on the fully qualified assembly name.
		/// </summary>
		IBinaryAssemblyReference this[string fullName] { get; }
	}
}
