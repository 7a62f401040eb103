/*
 * Extension helpers that turn syntax-tree type declarations and reflection names into qualified
 * names, dotted strings and type references. GetQualifiedName starts from ToSimpleName of a
 * declaration and walks up the parent chain, prepending enclosing type and namespace names, so the
 * result reads from the outermost namespace down to the type. ToSimpleName and ToGenericName add
 * the same resource-string separator plus a type parameter or type argument count to a name. The
 * other helpers join identifiers, compare a definition's name and namespace, build type references
 * that carry type arguments, and wrap lambdas and anonymous methods as AnonymousFunction
 * definitions.
 */
using System;
using System.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using ReflectionModel;



namespace ResolverResults
{

  internal static class ReflectionExtensions
  {

    /// <summary>
    /// Bit tested in an expression's Modifiers value by both ToDelegateDefinition overloads; the
    /// true or false result becomes the first AnonymousFunction constructor argument.
    /// </summary>
    private const int AnonymousFunctionModifierFlag = 512;

    #region Qualified names generation

    /// <summary>
    /// Returns null when the declaration has no name; otherwise the name is marked global. Example:
    /// class B nested in class A inside namespace N.M starts as [B], becomes [A, B] at A, then [N,
    /// M, A, B] at the namespace.
    /// </summary>
    public static QualifiedName GetQualifiedName(this TypeDeclaration e)
    {
		// Reconstruct all namespaces and types
		QualifiedName typeQualifiedName = new QualifiedName() { IsGlobal = true };
		IList<SimpleName> identifiers;
		SimpleName typeSimpleName = e.ToSimpleName();
				
		if (typeSimpleName == null)
			return null;
		
		typeQualifiedName.Identifiers.Add(typeSimpleName);
    
		// Walk up the tree to prepend the containing types and namespaces
		for (IAstNode node = e.Parent; node != null; node = node.Parent)
		{
			// Only namespace, class, interface and structure parents add names; nodes of any other
			// kind are passed over while the walk continues upward.
			switch (node.Id)
			{
				case DotNetAstNodeId.NamespaceDeclaration:
					NamespaceDeclaration namespaceDeclaration = node as NamespaceDeclaration;
					if ((namespaceDeclaration != null) && (namespaceDeclaration.Name != null) && (namespaceDeclaration.Name.HasIdentifiers))
					{
						identifiers = namespaceDeclaration.Name.Identifiers;
						if (identifiers != null)
						{
						// Inserting from the last identifier back to the first, each at index 0,
						// keeps the namespace's own order ahead of the names already collected.
						for (int index = identifiers.Count - 1; index >= 0; index--)
							typeQualifiedName.Identifiers.Insert(0, identifiers[index]);
						}
					}
					break;
				case DotNetAstNodeId.ClassDeclaration:
				case DotNetAstNodeId.InterfaceDeclaration:
				case DotNetAstNodeId.StructureDeclaration:
					// ToSimpleName returns null for a null argument, so a node whose Id names a
					// type but is not a TypeDeclaration adds nothing.
					typeSimpleName = (node as TypeDeclaration).ToSimpleName();
					if (typeSimpleName != null)
						typeQualifiedName.Identifiers.Insert(0, typeSimpleName);
					break;
      }

		}

		return typeQualifiedName;
    }



    [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.SimpleName.set_Text(System.String)")]
    public static SimpleName ToSimpleName(this TypeDeclaration e)
    {
		// Get the display type name
		if (e == null)
			return null;
		else {
			SimpleName typeSimpleName = e.Name;
			if (typeSimpleName == null)
				return null;
			else {
				// A new SimpleName is built so that appending the count below leaves the
				// declaration's own Name untouched.
				typeSimpleName = new SimpleName() { Text = e.Name.Text };
				// Append type parameter count
				ClassDeclaration classDeclaration = e as ClassDeclaration;
				if (classDeclaration != null)
				{
					// Class, interface, structure and delegate are tried in that order. A generic
					// class with two type parameters gets its name plus the separator and 2, while
					// a non-generic or other declaration keeps the plain text.
					if (classDeclaration.HasTypeParameters)
						typeSimpleName.Text += Resources2.ResourceStrings.GetStringAt(22115) + classDeclaration.TypeParameters.Count;
				}
				else
				{
					InterfaceDeclaration interfaceDeclaration = e as InterfaceDeclaration;
					if (interfaceDeclaration != null)
					{
						if (interfaceDeclaration.HasTypeParameters)
							typeSimpleName.Text += Resources2.ResourceStrings.GetStringAt(22115) + interfaceDeclaration.TypeParameters.Count;
					}
					else
					{
						StructureDeclaration structureDeclaration = e as StructureDeclaration;
						if (structureDeclaration != null)
						{
							if (structureDeclaration.HasTypeParameters)
								typeSimpleName.Text += Resources2.ResourceStrings.GetStringAt(22115) + structureDeclaration.TypeParameters.Count;
						}
						else {
							DelegateDeclaration delegateDeclaration = e as DelegateDeclaration;
							if (delegateDeclaration != null && delegateDeclaration.HasTypeParameters) 
								typeSimpleName.Text += Resources2.ResourceStrings.GetStringAt(22115) + delegateDeclaration.TypeParameters.Count;

						}
					}
				}

				return typeSimpleName;
			}
		}
    }

    #endregion


	/// <summary>
	/// Joins the identifiers of a qualified name into a dotted string.
	/// </summary>
	public static string ToQualifiedString(this IQualifiedName e) {
		StringBuilder typeName = new StringBuilder();
		// Construct a type name from the variable's qualified type reference
		if (e != null) {
			IList<ISimpleName> identifiers = e.Identifiers;
			if (identifiers != null) {
				foreach (ISimpleName identifier in identifiers) {
					if (identifier != null) {
						// The separator goes only between names, and null identifiers are skipped.
						// A null name or identifier list gives an empty string.
						if (typeName.Length > 0)
							typeName.Append(Resources2.ResourceStrings.GetStringAt(6231));
						typeName.Append(identifier.Text);
					}
				}
			}
		}
		return typeName.ToString();
	}


	/// <summary>
	/// Gets the name of an ISimpleName element including its type argument count.
	/// </summary>
	/// <param name="e"></param>
	/// <returns></returns>
	public static string ToGenericName(this ISimpleName e) {
		if (e == null)
			return null;
		else {
			// Uses the same suffix format as ToSimpleName, so a name with three type arguments
			// ends in the separator and 3; a null or empty argument list returns Text unchanged.
			if (e.TypeArguments != null)
				if (e.TypeArguments.Count > 0)
					return e.Text + Resources2.ResourceStrings.GetStringAt(22115) + e.TypeArguments.Count;
				else
					return e.Text;
			else
				return e.Text;
		}
	}


	/// <summary>
	/// Checks whether the type definition matches the expected system type by name and namespace.
	/// </summary>
	/// <param name="e"></param>
	/// <returns></returns>
	public static bool IsSystemObjectType(this ITypeDefinition e) {
		// A null definition gives false; otherwise both the name and the namespace must equal
		// their resource strings under ordinal string equality.
		if (e != null)
			return e.Name == Resources2.ResourceStrings.GetStringAt(24164) && e.Namespace == Resources2.ResourceStrings.GetStringAt(5065);
		else
			return false;
	}


	/// <summary>
	/// Creates a generic type reference with two type arguments.
	/// </summary>
	/// <param name="typeRef"></param>
	/// <param name="pairedTypeRef"></param>
	/// <returns></returns>
	[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "IGrouping")]
	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[])")]
	public static ITypeReference CreatePairTypeReference(this ITypeReference typeRef, ITypeReference pairedTypeRef) {
		// Both references are required because their qualified names become the type arguments
		// below.
		if (typeRef == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(24173));
		if (pairedTypeRef == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(24194));
		// Builds a global three-part name in which only the last part has type arguments:
		// pairedTypeRef's name first, then typeRef's. The first part uses the same resource string
		// that IsSystemObjectType compares namespaces with.
		return TypeReference.Create(
		  new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.QualifiedName(
			null,
			true,
			new ISimpleName[] {
				new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName(Resources2.ResourceStrings.GetStringAt(5065), new IQualifiedName[]{}),
				new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName(Resources2.ResourceStrings.GetStringAt(24211), new IQualifiedName[]{}),
				new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName(
					Resources2.ResourceStrings.GetStringAt(24220),
					new IQualifiedName[]{pairedTypeRef.QualifiedName, typeRef.QualifiedName})
			}));
	}


	/// <summary>
	/// typeRef must be non-null, since its QualifiedName is read for the type argument.
	/// </summary>
	public static ITypeReference MakeEnumerableTypeReference(ITypeReference typeRef) {
		IList<ISimpleName> enumerableNames = TypeReference.SystemCollectionsGenericIEnumerable.QualifiedName.Identifiers;
		ISimpleName[] names = new ISimpleName[enumerableNames.Count];
		for (int index = 0; index < names.Length; index++)
			names[index] = new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName(enumerableNames[index].Text, (index == names.Length - 1) ? new IQualifiedName[] { typeRef.QualifiedName } : new IQualifiedName[0]);
		return TypeReference.Create(new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.QualifiedName(null, true, names));
	}

	/// <summary>
	/// Creates a delegate definition for an anonymous method.
	/// </summary>
	/// <param name="e"></param>
	/// <returns></returns>
	public static ITypeDefinition ToDelegateDefinition(this AnonymousMethodExpression e) {
		if (e == null)
			return null;
		// Modifiers is cast to int and masked with the flag, and the parameters and statements are
		// passed to AnonymousFunction as they are.
		return new AnonymousFunction(((int)e.Modifiers & AnonymousFunctionModifierFlag) == AnonymousFunctionModifierFlag, e.Parameters, e.Statements);
	}


	/// <summary>
	/// Creates a delegate definition for a lambda expression.
	/// </summary>
	/// <param name="e"></param>
	/// <returns></returns>
	public static ITypeDefinition ToDelegateDefinition(this LambdaExpression e) {
		if (e == null)
			return null;
		// Uses the same flag test and construction as the anonymous method overload, so both kinds
		// of expression give matching definitions.
		return new AnonymousFunction(((int)e.Modifiers & AnonymousFunctionModifierFlag) == AnonymousFunctionModifierFlag, e.Parameters, e.Statements);
	}
  
  }

}
