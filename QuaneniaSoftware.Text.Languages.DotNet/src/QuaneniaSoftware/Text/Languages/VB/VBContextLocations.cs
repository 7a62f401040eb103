/*
 * Supplies the Visual Basic table of context locations, each an IDotNetContextLocation whose
 * IsAllowed decides whether a resolver result is accepted at one kind of position in code. Every
 * public property creates its location on first read, stores it in its private static field and
 * returns that stored instance on each later read. Ten properties use location classes nested in
 * CSharpContextLocations. The two using-directive properties use the classes nested here, which
 * accept namespaces and certain kinds of type definition.
 */
using QuaneniaSoftware.Text.Languages.CSharp;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using System;

namespace QuaneniaSoftware.Text.Languages.VB;

public static class VBContextLocations
{
	/// <summary>
	/// Each of these fields stays null until its property is first read, and from then on holds the
	/// instance that property returns.
	/// </summary>
	private static IDotNetContextLocation attributeLocation;

	private static IDotNetContextLocation commentLocation;

	private static IDotNetContextLocation documentationCommentLocation;

	private static IDotNetContextLocation expressionStartLocation;

	private static IDotNetContextLocation implicitLocalVariableTypeLocation;

	private static IDotNetContextLocation literalCharacterLocation;

	private static IDotNetContextLocation literalStringLocation;

	private static IDotNetContextLocation objectCreationExpressionTypeLocation;

	private static IDotNetContextLocation preprocessorDirectiveLocation;

	private static IDotNetContextLocation typeLocation;

	private static IDotNetContextLocation usingDirectiveAliasedNamespaceOrTypeLocation;

	private static IDotNetContextLocation usingDirectiveNamespaceOrTypeLocation;

	public static IDotNetContextLocation Attribute
	{
		get
		{
			// The field is copied to a local so that the null test, the store and the return all
			// work on one value; once the field is set, no new object is made.
			object? obj = attributeLocation;
			if (obj == null)
			{
				obj = new CSharpContextLocations.AttributeClassLocation();
				attributeLocation = (IDotNetContextLocation)obj;
			}
			return (IDotNetContextLocation)obj;
		}
	}

	public static IDotNetContextLocation Comment
	{
		get
		{
			object? obj = commentLocation;
			if (obj == null)
			{
				// Comment, documentation comment, implicit local variable type, character literal,
				// string literal and preprocessor directive positions all use
				// NeverAllowedLocation. Each of these properties caches its own instance rather
				// than sharing one object.
				obj = new CSharpContextLocations.NeverAllowedLocation();
				commentLocation = (IDotNetContextLocation)obj;
			}
			return (IDotNetContextLocation)obj;
		}
	}

	public static IDotNetContextLocation DocumentationComment
	{
		get
		{
			object? obj = documentationCommentLocation;
			if (obj == null)
			{
				obj = new CSharpContextLocations.NeverAllowedLocation();
				documentationCommentLocation = (IDotNetContextLocation)obj;
			}
			return (IDotNetContextLocation)obj;
		}
	}

	public static IDotNetContextLocation ExpressionStart
	{
		get
		{
			object? obj = expressionStartLocation;
			if (obj == null)
			{
				// Expression starts are the only position here that uses AllowAllLocation.
				obj = new CSharpContextLocations.AllowAllLocation();
				expressionStartLocation = (IDotNetContextLocation)obj;
			}
			return (IDotNetContextLocation)obj;
		}
	}

	public static IDotNetContextLocation ImplicitLocalVariableType
	{
		get
		{
			object? obj = implicitLocalVariableTypeLocation;
			if (obj == null)
			{
				obj = new CSharpContextLocations.NeverAllowedLocation();
				implicitLocalVariableTypeLocation = (IDotNetContextLocation)obj;
			}
			return (IDotNetContextLocation)obj;
		}
	}

	public static IDotNetContextLocation LiteralCharacter
	{
		get
		{
			object? obj = literalCharacterLocation;
			if (obj == null)
			{
				obj = new CSharpContextLocations.NeverAllowedLocation();
				literalCharacterLocation = (IDotNetContextLocation)obj;
			}
			return (IDotNetContextLocation)obj;
		}
	}

	public static IDotNetContextLocation LiteralString
	{
		get
		{
			object? obj = literalStringLocation;
			if (obj == null)
			{
				obj = new CSharpContextLocations.NeverAllowedLocation();
				literalStringLocation = (IDotNetContextLocation)obj;
			}
			return (IDotNetContextLocation)obj;
		}
	}

	public static IDotNetContextLocation ObjectCreationExpressionType
	{
		get
		{
			object? obj = objectCreationExpressionTypeLocation;
			if (obj == null)
			{
				// Object creation types get ConcreteTypeLocation, not the namespace-or-type
				// location used by Type.
				obj = new CSharpContextLocations.ConcreteTypeLocation();
				objectCreationExpressionTypeLocation = (IDotNetContextLocation)obj;
			}
			return (IDotNetContextLocation)obj;
		}
	}

	public static IDotNetContextLocation PreprocessorDirective
	{
		get
		{
			object? obj = preprocessorDirectiveLocation;
			if (obj == null)
			{
				obj = new CSharpContextLocations.NeverAllowedLocation();
				preprocessorDirectiveLocation = (IDotNetContextLocation)obj;
			}
			return (IDotNetContextLocation)obj;
		}
	}

	public static IDotNetContextLocation Type
	{
		get
		{
			object? obj = typeLocation;
			if (obj == null)
			{
				// This is the C# NamespaceOrTypeLocation, and it is a different class from the one
				// nested below that UsingDirectiveNamespaceOrType creates.
				obj = new CSharpContextLocations.NamespaceOrTypeLocation();
				typeLocation = (IDotNetContextLocation)obj;
			}
			return (IDotNetContextLocation)obj;
		}
	}

	public static IDotNetContextLocation UsingDirectiveAliasedNamespaceOrType
	{
		get
		{
			object? obj = usingDirectiveAliasedNamespaceOrTypeLocation;
			if (obj == null)
			{
				obj = new AliasedNamespaceOrTypeLocation();
				usingDirectiveAliasedNamespaceOrTypeLocation = (IDotNetContextLocation)obj;
			}
			return (IDotNetContextLocation)obj;
		}
	}

	public static IDotNetContextLocation UsingDirectiveNamespaceOrType
	{
		get
		{
			object? obj = usingDirectiveNamespaceOrTypeLocation;
			if (obj == null)
			{
				// The unqualified name resolves to the nested
				// VBContextLocations.NamespaceOrTypeLocation, which rejects interfaces.
				obj = new NamespaceOrTypeLocation();
				usingDirectiveNamespaceOrTypeLocation = (IDotNetContextLocation)obj;
			}
			return (IDotNetContextLocation)obj;
		}
	}

	/// <summary>
	/// Accepts every namespace result, and any type result whose type is a definition of kind
	/// class, enumeration, interface or structure. Every other result returns false.
	/// </summary>
	internal class AliasedNamespaceOrTypeLocation : IDotNetContextLocation
	{
		public bool IsAllowed(IResolverResult result)
		{
			if (result is INamespaceResolverResult)
			{
				return true;
			}
			// A result that is neither a namespace result nor a type result leaves this null and
			// falls through to false.
			ITypeResolverResult typeResolverResult = result as ITypeResolverResult;
			if (typeResolverResult != null)
			{
				ITypeReference type = typeResolverResult.Type;
				// A type reference that is not an ITypeDefinition has no Kind to check, so it is
				// refused.
				ITypeDefinition typeDefinition = type as ITypeDefinition;
				if (typeDefinition != null)
				{
					// Kinds other than the four listed leave the switch and reach the final false.
					switch (typeDefinition.Kind)
					{
					case TypeDefinitionKind.Class:
					case TypeDefinitionKind.Enumeration:
					case TypeDefinitionKind.Interface:
					case TypeDefinitionKind.Structure:
						return true;
					}
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Works like AliasedNamespaceOrTypeLocation but without Interface, so an interface definition
	/// returns true there and false here.
	/// </summary>
	internal class NamespaceOrTypeLocation : IDotNetContextLocation
	{
		public bool IsAllowed(IResolverResult result)
		{
			if (result is INamespaceResolverResult)
			{
				return true;
			}
			ITypeResolverResult typeResolverResult = result as ITypeResolverResult;
			if (typeResolverResult != null)
			{
				ITypeReference type = typeResolverResult.Type;
				ITypeDefinition typeDefinition = type as ITypeDefinition;
				if (typeDefinition != null)
				{
					// For example, a structure definition returns true, while an interface
					// definition matches no case and ends at false.
					switch (typeDefinition.Kind)
					{
					case TypeDefinitionKind.Class:
					case TypeDefinitionKind.Enumeration:
					case TypeDefinitionKind.Structure:
						return true;
					}
				}
			}
			return false;
		}
	}
}
