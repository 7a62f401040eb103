using System;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {


	/// <summary>
	/// Specifies the access of a type member definition.
	/// </summary>
	[Flags]
	public enum TypeMemberAccess {
		/// <summary>
		/// Single-bit values allow combinations with bitwise OR. No member has the value zero, so a
		/// default TypeMemberAccess has no flag set.
		/// </summary>
		Private = 0x01,
		Assembly = 0x02,
		Family = 0x04,
		/// <summary>
		/// Own bit 0x08, not the union of Family and Assembly (0x06), so a check for both of those
		/// bits does not detect it.
		/// </summary>
		FamilyOrAssembly = 0x08,
		Public = 0x10
	}

	/// <summary>
	/// Specifies the kind of a type member definition.
	/// </summary>
	public enum TypeMemberDefinitionKind {
		/// <summary>
		/// Unknown is zero and is therefore the default value of this enum. The other values are
		/// implicit and follow declaration order, from Constructor at 1 to Property at 6, so adding
		/// a member anywhere but the end shifts the ones after it.
		/// </summary>
		Unknown,
		Constructor,
		Event,
		Field,
		Method,
		Operator,
		Property,
		Indexer,
		Parameter
	}

	/// <summary>
	/// Represents a type member definition.
	/// </summary>
	public interface ITypeMemberDefinition : IReflectionDefinition, ITypeMemberReference {
		
		/// <summary>
		/// Gets the access.
		/// </summary>
		TypeMemberAccess Access { get; }

		/// <summary>
		/// Gets the declaring type.
		/// </summary>
		ITypeDefinition DeclaringType { get; }

		/// <summary>
		/// Gets the documentation comment.
		/// </summary>
		string DocumentationComment { get; }

		/// <summary>
		/// Gets the type this member extends, if any.
		/// </summary>
		ITypeDefinition ExtensionType { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is abstract.
		/// </summary>
		bool IsAbstract { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is advanced.
		/// </summary>
		bool IsAdvanced { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is asynchronous.
		/// </summary>
		bool IsAsync { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is a default method.
		/// </summary>
		bool IsDefault { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is an extension.
		/// </summary>
		bool IsExtension { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is a final.
		/// </summary>
		bool IsFinal { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is hidden.
		/// </summary>
		bool IsHidden { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is an implicit default constructor.
		/// </summary>
		bool IsImplicitDefaultConstructor { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is a literal.
		/// </summary>
		bool IsLiteral { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is obsolete.
		/// </summary>
		bool IsObsolete { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is read-only.
		/// </summary>
		bool IsReadOnly { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is static.
		/// </summary>
		bool IsStatic { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is virtual.
		/// </summary>
		bool IsVirtual { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is write-only.
		/// </summary>
		bool IsWriteOnly { get; }

		/// <summary>
		/// Gets the kind.
		/// </summary>
		TypeMemberDefinitionKind Kind { get; }

		/// <summary>
		/// Gets the parameters.
		/// </summary>
		IParameterDefinitionCollection Parameters { get; }

		/// <summary>
		/// Gets the return type.
		/// </summary>
		ITypeReference ReturnType { get; }

		/// <summary>
		/// Gets the type parameters.
		/// </summary>
		ITypeParameterCollection TypeParameters { get; }

	}

}
