namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {

	using System;

	/// <summary>
	/// Represents the full name of an assembly.
	/// </summary>
	public interface IAssemblyName {

		/// <summary>
		/// Gets the full name of the assembly
		/// </summary>
		/// <value>A <see cref="string"/> representing the full name of the assembly.</value>
		string FullName { get; }

		/// <summary>
		/// Gets the name of the assembly.
		/// </summary>
		/// <value>A <see cref="string"/> representing the assembly name.</value>
		string Name { get; }
		
		/// <summary>
		/// Gets the version of the assembly.
		/// </summary>
		/// <value>The <see cref="Version"/> object representing the assembly version.</value>
		Version Version { get; }

	}
}
