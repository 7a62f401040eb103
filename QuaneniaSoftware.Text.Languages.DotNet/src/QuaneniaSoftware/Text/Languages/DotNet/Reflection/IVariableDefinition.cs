using System;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a variable definition.
	/// </summary>
	public interface IVariableDefinition : IReflectionDefinition {
		
		/// <summary>
		/// Gets the declaring member.
		/// </summary>
		/// <value>The declaring member.</value>
		ITypeMemberDefinition DeclaringMember { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is a range variable.
		/// </summary>
		bool IsRangeVariable { get; }

		/// <summary>
		/// Gets the type.
		/// </summary>
		ITypeReference Type { get; }

	}

}
