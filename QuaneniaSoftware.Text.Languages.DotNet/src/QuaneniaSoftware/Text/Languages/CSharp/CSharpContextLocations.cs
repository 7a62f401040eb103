namespace QuaneniaSoftware.Text.Languages.CSharp {
	using System;
	using QuaneniaSoftware.Text.Languages.DotNet;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
	using QuaneniaSoftware.Text.Languages.DotNet.Resolution;

	/// <summary>
	/// Contains C#-specific definitions for context locations.
	/// </summary>
	public static class CSharpContextLocations {

		#region Embedded Types

		// Key:    Attribute
		internal class AttributeClassLocation : IDotNetContextLocation {

			/// <summary>
			/// Returns a value indicating if the context matches the location.
			/// </summary>
			/// <param name="context">The existing context.</param>
			/// <returns>
			/// A value indicating if context matches the location.
			/// </returns>
			public bool IsAllowed(IResolverResult context) {
				// Checks run in order and stop at the first failure, so each later check can
				// assume the earlier ones passed. Namespace results never pass here, unlike most
				// other locations.
				ITypeResolverResult typeContextRes = context as ITypeResolverResult;
				// The name tested is the resolver result's Name, not the type's, and the suffix
				// match is ordinal, so it is case-sensitive. For example, "ObsoleteAttribute"
				// passes but "Obsolete" and "Myattribute" fail. Structures, interfaces and other
				// kinds are rejected even when the name ends in "Attribute".
				return ((typeContextRes != null) &&
					(typeContextRes.Type != null) &&
					(typeContextRes.Type.IsTypeDefinition) &&
					(typeContextRes.Name != null) &&
					(typeContextRes.Name.EndsWith("Attribute", StringComparison.Ordinal)) &&
					((typeContextRes.Type as ITypeDefinition) != null) &&
					((typeContextRes.Type as ITypeDefinition).Kind == TypeDefinitionKind.Class)
				);
			}

		}

		// Key:    Comment
		// Key:    DocumentationComment
		// Key:    ImplicitLocalVariableType
		// Key:    LiteralCharacter
		// Key:    LiteralString
		// Key:    PreprocessorDirective
		internal class NeverAllowedLocation : IDotNetContextLocation {

			/// <summary>
			/// Returns a value indicating if the context matches the location.
			/// </summary>
			/// <param name="context">The existing context.</param>
			/// <returns>
			/// A value indicating if context matches the location.
			/// </returns>
			public bool IsAllowed(IResolverResult context) {
				// Ignores the context, so it also returns false for null. Completion is blocked
				// for every key listed above.
				return false;
			}

		}

		// Key:    ExpressionStart
		internal class AllowAllLocation : IDotNetContextLocation {

			/// <summary>
			/// Returns a value indicating if the context matches the location.
			/// </summary>
			/// <param name="context">The existing context.</param>
			/// <returns>
			/// A value indicating if context matches the location.
			/// </returns>
			public bool IsAllowed(IResolverResult context) {
				// Ignores the context, so it also returns true for null or unresolved results.
				return true;
			}

		}

		// Key:    UsingDirectiveNamespace
		internal class NamespaceLocation : IDotNetContextLocation {

			/// <summary>
			/// Returns a value indicating if the context matches the location.
			/// </summary>
			/// <param name="context">The existing context.</param>
			/// <returns>
			/// A value indicating if context matches the location.
			/// </returns>
			public bool IsAllowed(IResolverResult context) {
				// Type results are rejected, so only namespaces are offered after a plain using
				// directive.
				return (context is INamespaceResolverResult);
			}

		}

		// Key:    LocalVariableType
		// Key:    ReturnType
		// Key:    Type
		// Key:    UsingDirectiveAliasedNamespaceOrType
		internal class NamespaceOrTypeLocation : IDotNetContextLocation {

			/// <summary>
			/// Returns a value indicating if the context matches the location.
			/// </summary>
			/// <param name="context">The existing context.</param>
			/// <returns>
			/// A value indicating if context matches the location.
			/// </returns>
			public bool IsAllowed(IResolverResult context) {
				if (context is INamespaceResolverResult)
					return true;
				// Any type result passes, even one whose Type is null. No kind or abstract check
				// applies here.
				return (context as ITypeResolverResult != null);
			}

		}

		// Key:    ObjectCreationExpressionType
		internal class ConcreteTypeLocation : IDotNetContextLocation {

			/// <summary>
			/// Returns a value indicating if the context matches the location.
			/// </summary>
			/// <param name="context">The existing context.</param>
			/// <returns>
			/// A value indicating if context matches the location.
			/// </returns>
			public bool IsAllowed(IResolverResult context) {
				// Namespace results pass before any type check, so an object creation location
				// still offers namespaces.
				if (context is INamespaceResolverResult)
					return true;

				ITypeResolverResult typeContextRes = context as ITypeResolverResult;

				// Get the resolved type
				ITypeReference type = (typeContextRes != null) ? typeContextRes.Type : null;

				// Must be a non-abstract class, structure, or delegate
				if (type is ITypeDefinition) {
					// Only these three kinds can pass. Interfaces, enumerations and any other kind
					// fall through to the final false.
					switch ((type as ITypeDefinition).Kind) {
						case TypeDefinitionKind.Class:
						case TypeDefinitionKind.Delegate:
						case TypeDefinitionKind.Structure:
							// Abstract classes are rejected, so completion after "new" only offers
							// types that can be instantiated.
							return !(type as ITypeDefinition).IsAbstract;
					}
				}
				// Reached for a null context, a non-type result, a type result whose Type is null
				// or not an ITypeDefinition, and kinds outside the switch.
				return false;
			}

		}

		#endregion

		#region Private Fields

		/// <summary>
		/// Each field backs one property and is filled lazily on first read. No lock guards that
		/// first read, so two threads may each create an instance. The location classes hold no
		/// state, so both instances behave the same.
		/// </summary>
		private static IDotNetContextLocation exprStart;
		private static IDotNetContextLocation nsType;
		private static IDotNetContextLocation localVarType;
		private static IDotNetContextLocation returnType;
		private static IDotNetContextLocation type;
		private static IDotNetContextLocation attr;
		private static IDotNetContextLocation comment;
		private static IDotNetContextLocation docComment;
		private static IDotNetContextLocation objCreExpType;
		private static IDotNetContextLocation implicitLocalVarType;
		private static IDotNetContextLocation litChar;
		private static IDotNetContextLocation litString;
		private static IDotNetContextLocation preprocessor;
		private static IDotNetContextLocation usingDirNs;

		#endregion

		#region Attribute

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates the context is an attribute.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates the context is an attribute.
		/// </value>
		public static IDotNetContextLocation Attribute {
			get {
				if (attr != null)
					return attr;

				// Later reads return the same cached instance.
				return attr = new AttributeClassLocation();
			}
		}

		#endregion

		#region Comment

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates the context is in a comment.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates the context is in a comment.
		/// </value>
		public static IDotNetContextLocation Comment {
			get {
				if (comment != null)
					return comment;

				// Comment and DocumentationComment get separate instances of the same class, so a
				// reference comparison still tells the two locations apart.
				return comment = new NeverAllowedLocation();
			}
		}

		#endregion

		#region DocumentationComment

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates the context is in a documentation comment.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates the context is in a documentation comment.
		/// </value>
		public static IDotNetContextLocation DocumentationComment {
			get {
				if (docComment != null)
					return docComment;

				return docComment = new NeverAllowedLocation();
			}
		}

		#endregion

		#region ExpressionStart

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates a new expression can be started.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates a new expression can be started.
		/// </value>
		public static IDotNetContextLocation ExpressionStart {
			get {
				if (exprStart != null)
					return exprStart;

				return exprStart = new AllowAllLocation();
			}
		}

		#endregion

		#region ImplicitLocalVariableType

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates the context is a type specification for an implicitly typed local variable.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates the context is a type specification for an implicitly typed local variable.
		/// </value>
		public static IDotNetContextLocation ImplicitLocalVariableType {
			get {
				if (implicitLocalVarType != null)
					return implicitLocalVarType;

				// An implicitly typed local declares no written type, so nothing is offered here.
				return implicitLocalVarType = new NeverAllowedLocation();
			}
		}

		#endregion

		#region LiteralCharacter

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates the context is in a literal character.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates the context is in a literal character.
		/// </value>
		public static IDotNetContextLocation LiteralCharacter {
			get {
				if (litChar != null)
					return litChar;

				return litChar = new NeverAllowedLocation();
			}
		}

		#endregion

		#region LiteralString

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates the context is in a literal string.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates the context is in a literal string.
		/// </value>
		public static IDotNetContextLocation LiteralString {
			get {
				if (litString != null)
					return litString;

				return litString = new NeverAllowedLocation();
			}
		}

		#endregion

		#region LocalVariableType

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates the context is a type specification for a local variable.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates the context is a type specification for a local variable.
		/// </value>
		public static IDotNetContextLocation LocalVariableType {
			get {
				if (localVarType != null)
					return localVarType;

				// LocalVariableType, ReturnType, Type and UsingDirectiveAliasedNamespaceOrType
				// each cache their own NamespaceOrTypeLocation. Their rules match, but the
				// instances are distinct.
				return localVarType = new NamespaceOrTypeLocation();
			}
		}

		#endregion

		#region ObjectCreationExpressionType

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates the context is a type in an object creation expression.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates the context is a type in an object creation expression.
		/// </value>
		public static IDotNetContextLocation ObjectCreationExpressionType {
			get {
				if (objCreExpType != null)
					return objCreExpType;

				// The only location that checks the kind of type and whether it is abstract.
				return objCreExpType = new ConcreteTypeLocation();
			}
		}

		#endregion

		#region PreprocessorDirective

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates the context is in a preprocessor directive.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates the context is in a preprocessor directive.
		/// </value>
		public static IDotNetContextLocation PreprocessorDirective {
			get {
				if (preprocessor != null)
					return preprocessor;

				return preprocessor = new NeverAllowedLocation();
			}
		}

		#endregion

		#region ReturnType

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates the context is a method return type.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates the context is a method return type.
		/// </value>
		public static IDotNetContextLocation ReturnType {
			get {
				if (returnType != null)
					return returnType;

				return returnType = new NamespaceOrTypeLocation();
			}
		}

		#endregion

		#region Type

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates the context is a type specification.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates the context is a type specification.
		/// </value>
		public static IDotNetContextLocation Type {
			get {
				if (type != null)
					return type;

				return type = new NamespaceOrTypeLocation();
			}
		}

		#endregion

		#region UsingDirectiveAliasedNamespaceOrType

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates the context is an aliased namespace or type in a using directive.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates the context is an aliased namespace or type in a using directive.
		/// </value>
		public static IDotNetContextLocation UsingDirectiveAliasedNamespaceOrType {
			get {
				if (nsType != null)
					return nsType;

				// This property is backed by the field nsType. The property's own name does not
				// appear in the field.
				return nsType = new NamespaceOrTypeLocation();
			}
		}

		#endregion

		#region UsingDirectiveNamespace

		/// <summary>
		/// Gets an <see cref="IDotNetContextLocation"/> that indicates the context is a namespace in a using directive.
		/// </summary>
		/// <value>
		/// An <see cref="IDotNetContextLocation"/> that indicates the context is a namespace in a using directive.
		/// </value>
		public static IDotNetContextLocation UsingDirectiveNamespace {
			get {
				if (usingDirNs != null)
					return usingDirNs;

				// Unlike UsingDirectiveAliasedNamespaceOrType, this location rejects type results.
				return usingDirNs = new NamespaceLocation();
			}
		}

		#endregion

	}
}
