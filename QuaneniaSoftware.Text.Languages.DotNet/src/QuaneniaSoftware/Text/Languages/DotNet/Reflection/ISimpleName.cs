using System.Collections.Generic;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a simple name.
	/// </summary>
	public interface ISimpleName {

		/// <summary>
		/// Returns a deep clone of this ISimpleName instance.
		/// </summary>
		ISimpleName Clone();

		/// <summary>
		/// Gets a value indicating whether this instance has type arguments.
		/// </summary>
		bool HasTypeArguments { get; }

		/// <summary>
		/// Gets the identifier text.
		/// </summary>
		string Text { get; }

		/// <summary>
		/// Gets an IList of the type arguments.
		/// </summary>
		IList<IQualifiedName> TypeArguments { get; }
		
	}
	
}
