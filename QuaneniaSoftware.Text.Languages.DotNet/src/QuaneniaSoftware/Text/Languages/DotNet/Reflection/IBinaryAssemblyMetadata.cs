namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {

	using System;

	/// <summary>
	/// Represents file information about a .NET binary assembly.
	/// </summary>
	public interface IBinaryAssemblyMetadata {
		
		/// <summary>
		/// Gets the date and time the binary was last modified.
		/// </summary>
		/// <value>A <see cref="DateTime"/>.</value>
		DateTime? LastModifiedDateTime { get; }

		/// <summary>
		/// Gets the location of a binary.
		/// </summary>
		string Location { get; }

		/// <summary>
		/// The size of the assembly.
		/// </summary>
		long? Size { get; }
	
	}

}
