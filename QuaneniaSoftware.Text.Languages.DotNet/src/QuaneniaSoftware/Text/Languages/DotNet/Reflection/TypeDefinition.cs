using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Specifies the access of a type definition.
	/// </summary>
	[Flags]
	public enum TypeAccess {
		/// <summary>
		/// Each member is its own bit, so values can be combined with bitwise OR. No member has the
		/// value zero, so an unset TypeAccess matches no named access rather than Private.
		/// </summary>
		Private = 0x01,
		Assembly = 0x02,
		Family = 0x04,
		/// <summary>
		/// FamilyOrAssembly has its own bit (0x08) and is not Family | Assembly (0x04 | 0x02 =
		/// 0x06), so test for this flag directly rather than for both of the others.
		/// </summary>
		FamilyOrAssembly = 0x08,
		Public = 0x10
	}

	/// <summary>
	/// Specifies the kind of a type definition.
	/// </summary>
	public enum TypeDefinitionKind {
		/// <summary>
		/// Unknown takes the value zero, so a default or uninitialized TypeDefinitionKind reads as
		/// Unknown. The later members are numbered implicitly in declaration order, so inserting
		/// one in the middle renumbers the ones after it.
		/// </summary>
		Unknown,
		Class,
		Delegate,
		Enumeration,
		Interface,
		Structure
	}

	/// <summary>
	/// Represents a type definition.
	/// </summary>
	public interface ITypeDefinition : IReflectionDefinition, ITypeReference {
		
		/// <summary>
		/// Gets the access.
		/// </summary>
		TypeAccess Access { get; }

		/// <summary>
		/// Gets the array rank.
		/// </summary>
		int ArrayRank { get; }

		/// <summary>
		/// Gets the base types.
		/// </summary>
		ITypeReferenceCollection BaseTypes { get; }

		/// <summary>
		/// Gets the declaring type.
		/// </summary>
		ITypeDefinition DeclaringType { get; }

		/// <summary>
		/// Gets the documentation comment.
		/// </summary>
		string DocumentationComment { get; }

		/// <summary>
		/// Gets the element type.
		/// </summary>
		ITypeDefinition ElementType { get; }

		/// <summary>
		/// Gets the full name.
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is abstract.
		/// </summary>
		bool IsAbstract { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is advanced.
		/// </summary>
		bool IsAdvanced { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is anonymous.
		/// </summary>
		bool IsAnonymous { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is an array.
		/// </summary>
		bool IsArray { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is a value type defined as using "ByRef" or "ref."
		/// </summary>
		bool IsByReference { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is an extension.
		/// </summary>
		bool IsExtension { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is a generic type definition.
		/// </summary>
		bool IsGenericTypeDefinition { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is hidden.
		/// </summary>
		bool IsHidden { get; }
		
		/// <summary>
		/// Gets a value indicating whether this type is nested within another type.
		/// </summary>
		bool IsNested { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is obsolete.
		/// </summary>
		bool IsObsolete { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is a pointer type.
		/// </summary>
		bool IsPointer { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is sealed.
		/// </summary>
		bool IsSealed { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is a standard module.
		/// </summary>
		bool IsStandardModule { get; }

		/// <summary>
		/// Gets the kind.
		/// </summary>
		TypeDefinitionKind Kind { get; }
		
		/// <summary>
		/// Gets the members.
		/// </summary>
		ITypeMemberDefinitionCollection Members { get; }

		/// <summary>
		/// Gets the namespace.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Namespace")]
		string Namespace { get; }

		/// <summary>
		/// Gets the namespace declaration.
		/// </summary>
		INamespaceDeclaration NamespaceDeclaration { get; }

		/// <summary>
		/// Gets the nested types.
		/// </summary>
		ITypeDefinitionCollection NestedTypes { get; }

		/// <summary>
		/// Gets the type parameters.
		/// </summary>
		ITypeParameterCollection TypeParameters { get; }

	}

}
