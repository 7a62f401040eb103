/*
 * Turns the syntax tree of one parsed source file into reflection-style type definitions tagged
 * with the given assembly name, and also builds single member definitions on request. GetTypes
 * walks the compilation unit, its namespaces and its types through ReadCompilationUnit,
 * ReadNamespace and ReadType. FillType then maps each member node to a definition through the Fill
 * and Build methods, and recurses into nested types. Every type reference goes through
 * ToTypeReference, which looks names up in a stack of type parameter scopes that FillType and
 * FillMethod push and pop around the code that needs them. Namespace scopes, default member names
 * and the list of read types are instance state, which ClearState resets after each GetTypes call.
 */
#define CODE_ANALYSIS

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Parsing;
using Attribute = QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Attribute;
using ConstructorDefinition = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.ConstructorDefinition;
using ImplicitDefaultConstructorDefinition = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.ImplicitDefaultConstructorDefinition;
using ReflectionQualifiedName = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.QualifiedName;
using ReflectionSimpleName = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName;
using TypeMemberDefinitionBase = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.TypeMemberDefinitionBase;
using TypeMemberFlags = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.TypeMemberDefinitionBase.TypeMemberFlags;
using TypeFlags = ReflectionModel.TypeReferenceBase.TypeFlags;

namespace ReflectionModel {
	/// <summary>
	/// Imports the AST of a source file to cross-reference database.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	internal partial class AssemblyNameMatcher
	{
		/// <summary>
		/// Node identifier compared with IAstNode.Id when FillType looks for instance constructors.
		/// A member node with this Id is cast straight to ConstructorDeclaration, so the value must
		/// match the Id the parser gives constructor nodes.
		/// </summary>
		private const int ConstructorDeclarationNodeId = 10027;

		/// <summary>
		/// Maps a type to the member name given in its DefaultMember attribute. FillTypeModifiers
		/// writes the entry at the start of FillType, before the members are read, so FillProperty
		/// can already find it and mark the matching property Default.
		/// </summary>
		private Dictionary<ITypeDefinition, string> DefaultMemberNames =
			new Dictionary<ITypeDefinition, string>();

		/// <summary>
		/// Namespace scopes, from the root scope down to the innermost part of the namespace being
		/// read. Its top is stored on each new type as NamespaceDecl, and it receives the using
		/// directives read at that level.
		/// </summary>
		private Stack<NamespaceDeclaration2> NamespaceScopes =
			new Stack<NamespaceDeclaration2>();

		/// <summary>
		/// Every type read so far, in the order ReadType finishes them. GetTypes hands this list
		/// out, and ClearState then puts a fresh list in its place.
		/// </summary>
		private List<ITypeDefinition> AllTypes =
			new List<ITypeDefinition>();

		/// <summary>
		/// Type parameter scopes indexed by depth. A list is kept after a pop and refilled on the
		/// next push at the same depth, so entries above ScopeDepth are empty lists rather than
		/// live scopes.
		/// </summary>
		private List<List<ITypeParameter>> TypeParameterScopes =
			new List<List<ITypeParameter>>();
		/// <summary>
		/// Index of the innermost active scope in TypeParameterScopes. The value -1 means no scope
		/// is active, so the lookup loop in ToTypeReference does not run.
		/// </summary>
		private int ScopeDepth = -1;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyNameMatcher"/> class.
		/// </summary>
		public AssemblyNameMatcher(IAssemblyName assemblyName, bool isCaseSensitive)
		{
			// A null assembly name is rejected because FillType stores it on every type it builds.
			// The case flag later picks ordinal or ignore-case comparison for type parameter
			// lookup and for member sorting.
			if (assemblyName == null)
				throw new ArgumentNullException(nameof(assemblyName));

			this.assemblyName = assemblyName;
			this.isCaseSensitive = isCaseSensitive;
		}

		/// <summary>
		/// Adds the directives of one using or extern alias section to the given scope and ignores
		/// any other node. A using whose name is missing or has no identifiers is dropped; one with
		/// a non-empty alias becomes an aliased directive, and any other becomes a plain one.
		/// Extern alias entries without alias text are dropped.
		/// </summary>
		private static void ReadUsingDirectives(NamespaceDeclaration2 frame, IAstNode asNode)
		{
			UsingDirectiveSection usingDirectiveSection = asNode as UsingDirectiveSection;
			if (usingDirectiveSection != null) {
				if (usingDirectiveSection.HasDirectives) {
					foreach (UsingDirective currentAstNode in usingDirectiveSection.Directives) {
						if ((currentAstNode.Name != null) && (currentAstNode.Name.HasIdentifiers)) {
							if (!String.IsNullOrEmpty(currentAstNode.Alias)) {
								frame.AliasedUsingDirectives.Add(new AliasedUsingDirective(currentAstNode.Alias, new ReflectionQualifiedName(currentAstNode.Name)));
							} else {
								frame.UsingDirectives.Add(new UsingDirective2(new ReflectionQualifiedName(currentAstNode.Name)));
							}
						}
					}
				}
			} else {
				ExternalAliasDirectiveSection externalAliasDirectiveSection = asNode as ExternalAliasDirectiveSection;
				if (externalAliasDirectiveSection != null) {
					if (externalAliasDirectiveSection.HasDirectives) {
						foreach (ExternalAliasDirective currentAstNode in externalAliasDirectiveSection.Directives) {
							if (!String.IsNullOrEmpty(currentAstNode.Alias)) {
								frame.ExternalAliasDirectives.Add(new ExternalAliasDirective2(currentAstNode.Alias));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps declared type modifiers to access flags. The tests run in order and the first match
		/// wins, so a value that contains the Public bits gives AccessPublic whatever else it
		/// holds, and FamilyOrAssembly is tried before Family or Internal alone. With no access
		/// modifier the caller's default is returned; FillTypeModifiers passes AccessInternal.
		/// </summary>
		private static TypeFlags ToAccessFlags(Modifiers modifiers, TypeFlags defaultValue) {

			if ((modifiers & Modifiers.Public) == Modifiers.Public) return TypeFlags.AccessPublic;
			else if ((modifiers & Modifiers.FamilyOrAssembly) == Modifiers.FamilyOrAssembly) return TypeFlags.AccessInternal | TypeFlags.AccessFamily;
			else if ((modifiers & Modifiers.Family) == Modifiers.Family) return TypeFlags.AccessFamily;
			else if ((modifiers & Modifiers.Internal) == Modifiers.Internal) return TypeFlags.AccessInternal;
			else if ((modifiers & Modifiers.Private) == Modifiers.Private) return TypeFlags.AccessPrivate;
			else {
				return defaultValue;
			}
		}

		/// <summary>
		/// Same mapping and test order as ToAccessFlags, but for members; FamilyOrAssembly gives
		/// Assembly and Family together. FillMemberCommon passes Private as the default.
		/// FillProperty passes the property's own visibility bits, so an accessor without modifiers
		/// inherits the property's visibility.
		/// </summary>
		private static TypeMemberFlags ToMemberAccessFlags(Modifiers modifiers, TypeMemberFlags defaultValue) {

			if ((modifiers & Modifiers.Public) == Modifiers.Public) return TypeMemberFlags.Public;
			else if ((modifiers & Modifiers.FamilyOrAssembly) == Modifiers.FamilyOrAssembly) return TypeMemberFlags.Assembly | TypeMemberFlags.Family;
			else if ((modifiers & Modifiers.Family) == Modifiers.Family) return TypeMemberFlags.Family;
			else if ((modifiers & Modifiers.Internal) == Modifiers.Internal) return TypeMemberFlags.Assembly;
			else if ((modifiers & Modifiers.Private) == Modifiers.Private) return TypeMemberFlags.Private;
			else {
				return defaultValue;
			}
		}

		/// <summary>
		/// Returns the type parameter list of a class, delegate, interface or structure
		/// declaration. It returns null when the declaration has no type parameters or is of any
		/// other kind, such as an enumeration. ReadType, FillGenericType and FillTypeModifiers all
		/// take a non-null result as the sign that the type is generic.
		/// </summary>
		private static IList<TypeParameter> GetTypeParameters(TypeDeclaration typeDeclaration) {

			if (typeDeclaration == null)
				throw new ArgumentNullException(nameof(typeDeclaration));

			switch (typeDeclaration.Kind) {
				case TypeDeclarationKind.Class:
					ClassDeclaration classDeclaration = (ClassDeclaration)typeDeclaration;
					if (classDeclaration.HasTypeParameters)
						return classDeclaration.TypeParameters;
					break;
				case TypeDeclarationKind.Delegate:
					DelegateDeclaration delegateDeclaration = (DelegateDeclaration)typeDeclaration;
					if (delegateDeclaration.HasTypeParameters)
						return delegateDeclaration.TypeParameters;
					break;
				case TypeDeclarationKind.Interface:
					InterfaceDeclaration interfaceDeclaration = (InterfaceDeclaration)typeDeclaration;
					if (interfaceDeclaration.HasTypeParameters)
						return interfaceDeclaration.TypeParameters;
					break;
				case TypeDeclarationKind.Structure:
					StructureDeclaration structureDeclaration = (StructureDeclaration)typeDeclaration;
					if (structureDeclaration.HasTypeParameters)
						return structureDeclaration.TypeParameters;
					break;
			}
			return null;
		}

		/// <summary>
		/// Converts a syntax name into a type reference. When the last identifier carries type
		/// arguments, the result is a GenericTypeReference whose arguments are converted
		/// recursively, so nested generic arguments are handled at every level. Otherwise a single
		/// bare identifier is matched against the type parameter scopes before the code falls back
		/// to a named TypeReference.
		/// </summary>
		private ITypeReference ToTypeReference(QualifiedName typeReferenceSyntax) {

			if (typeReferenceSyntax == null)
				throw new ArgumentNullException(nameof(typeReferenceSyntax));

			if ((typeReferenceSyntax.HasIdentifiers) && (typeReferenceSyntax.Identifiers.Last().HasTypeArguments)) {
				GenericTypeReference genericTypeReference = new GenericTypeReference();
				FillTypeArguments(genericTypeReference, typeReferenceSyntax);
				return genericTypeReference;
			}

			if (typeReferenceSyntax.HasIdentifiers) {
				// See if a type parameter can be resolved first
				if ((typeReferenceSyntax.Identifiers.Count == 1) &&
					(!typeReferenceSyntax.Identifiers[0].HasTypeArguments)) {
					// Scopes are searched from the innermost outward, so a method's T hides an
					// enclosing type's T. A match returns the ITypeParameter itself. With array
					// ranks, as in T[], the code instead returns a new public sealed reference
					// that carries the whole written name.
					for (int index = ScopeDepth; index >= 0; index--) {
						foreach (ITypeParameter typeParameter in TypeParameterScopes[index]) {
							if (typeParameter != null)
								if (String.Compare(typeReferenceSyntax.Identifiers[0].Text, typeParameter.Name, isCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) == 0) {
									if (typeReferenceSyntax.HasArrayRankSpecifiers) {
										TypeReference arrayTypeReference = new TypeReference();
										arrayTypeReference.Attributes |= TypeFlags.AccessPublic;
										arrayTypeReference.Attributes |= TypeFlags.Sealed;
										arrayTypeReference.qualifiedName = new ReflectionQualifiedName(typeReferenceSyntax);
										return arrayTypeReference;
									} else
										return typeParameter;
								}
						}
					}
				}
			}

			// No type parameter matched, so the name is kept as written; FillNamedReference adds
			// the array flags and the name.
			TypeReference typeReference = new TypeReference();
			FillNamedReference(typeReference, typeReferenceSyntax);
			return typeReference;
		}

		/// <summary>
		/// Fills a generic reference in this order: the named part, then the Generic flag, then one
		/// converted reference per type argument of the last identifier, in source order. A name
		/// whose last identifier has no type arguments is refused with ArgumentOutOfRangeException.
		/// The argument cache is created only when the list holds at least one entry, and it is
		/// made read-only once filled.
		/// </summary>
		private void FillTypeArguments(GenericTypeReference typeReference, QualifiedName qualifiedName) {

			if (typeReference == null)
				throw new ArgumentNullException(nameof(typeReference));
			if (qualifiedName == null)
				throw new ArgumentNullException(nameof(qualifiedName));

			if ((!qualifiedName.HasIdentifiers) || (!qualifiedName.Identifiers.Last().HasTypeArguments)) {
				throw new ArgumentOutOfRangeException(nameof(qualifiedName));
			}

			FillNamedReference(typeReference, qualifiedName);
			typeReference.Attributes |= TypeFlags.Generic;
			IList<QualifiedName> typeArgumentSyntaxList = qualifiedName.Identifiers.Last().TypeArguments;
			if (typeArgumentSyntaxList != null) {
				if (typeArgumentSyntaxList.Count > 0) {
					typeReference.genericTypeArguments = new TypeReferenceCache();
					foreach (QualifiedName typeArgumentQualifiedName in typeArgumentSyntaxList) {
						typeReference.genericTypeArguments.Add(ToTypeReference(typeArgumentQualifiedName));
					}
					typeReference.genericTypeArguments.IsReadOnlyCore = true;
				}
			}
		}

		/// <summary>
		/// Builds the event definition for one declarator of an event declaration. A named delegate
		/// type is simply converted. An inline delegate declaration is instead read as a type of
		/// its own through ReadType; it is nested in the declaring type, placed in that type's
		/// namespace or the empty one, and so also joins AllTypes.
		/// </summary>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.SimpleName.set_Text(System.String)")]
		[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "EventHandler")]
		private void BuildEvent(SimpleReturnMember eventDefinition, ITypeDefinition declaringType, EventDeclaration eventDeclaration, VariableDeclarator variableDeclarator) {

			if (eventDefinition == null)
				throw new ArgumentNullException(nameof(eventDefinition));
			if (eventDeclaration == null)
				throw new ArgumentNullException(nameof(eventDeclaration));
			if (variableDeclarator == null)
				throw new ArgumentNullException(nameof(variableDeclarator));

			FillMemberCommon(eventDefinition, declaringType, eventDeclaration);

			eventDefinition.MemberName = variableDeclarator.Name != null ? variableDeclarator.Name.Text : null;

			if (eventDeclaration.DelegateType != null) {
				eventDefinition.returnType = ToTypeReference(eventDeclaration.DelegateType);
				return;
			}

			if (eventDeclaration.DelegateDeclaration != null) {

				// An unnamed inline delegate is given a name in the syntax tree itself before
				// ReadType runs, because ReadType skips declarations without a name. For example,
				// an event named Changed yields ChangedEventHandler.
				if (eventDeclaration.DelegateDeclaration.Name == null)
					eventDeclaration.DelegateDeclaration.Name = new SimpleName() { Text = eventDefinition.MemberName + "EventHandler" };

				eventDefinition.returnType = ReadType((declaringType != null ? declaringType.Namespace : null) ?? String.Empty, declaringType, eventDeclaration.DelegateDeclaration);
			}
		}

		/// <summary>
		/// Interface counterpart of the overload above. The name comes from the given simple name
		/// rather than from a declarator, and the same inline delegate naming and ReadType call
		/// apply.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "EventHandler")]
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.SimpleName.set_Text(System.String)")]
		private void BuildEvent(SimpleReturnMember eventDefinition, ITypeDefinition declaringType, InterfaceEventDeclaration interfaceEventDeclaration, SimpleName simpleName) {

			if (eventDefinition == null)
				throw new ArgumentNullException(nameof(eventDefinition));
			if (interfaceEventDeclaration == null)
				throw new ArgumentNullException(nameof(interfaceEventDeclaration));

			FillMemberCommon(eventDefinition, declaringType, interfaceEventDeclaration);

			eventDefinition.MemberName = simpleName != null ? simpleName.Text : null;

			if (interfaceEventDeclaration.DelegateType != null) {
				eventDefinition.returnType = ToTypeReference(interfaceEventDeclaration.DelegateType);
				return;
			}

			if (interfaceEventDeclaration.DelegateDeclaration != null) {

				if (interfaceEventDeclaration.DelegateDeclaration.Name == null)
					interfaceEventDeclaration.DelegateDeclaration.Name = new SimpleName() { Text = eventDefinition.MemberName + "EventHandler" };

				eventDefinition.returnType = ReadType((declaringType != null ? declaringType.Namespace : null) ?? String.Empty, declaringType, interfaceEventDeclaration.DelegateDeclaration);
			}
		}

		/// <summary>
		/// Enumeration members become fields flagged Literal whose type is the enumeration itself.
		/// FillMemberCommon also makes them Public regardless of their modifiers.
		/// </summary>
		private void BuildEnumMember(SimpleReturnTypeMember enumerationMember, ITypeDefinition declaringType, EnumerationMemberDeclaration enumerationMemberDeclaration) {

			if (enumerationMember == null)
				throw new ArgumentNullException(nameof(enumerationMember));
			if (enumerationMemberDeclaration == null)
				throw new ArgumentNullException(nameof(enumerationMemberDeclaration));

			FillMemberCommon(enumerationMember, declaringType, enumerationMemberDeclaration);
			enumerationMember.MemberFlags |= TypeMemberFlags.Literal;

			enumerationMember.MemberName = enumerationMemberDeclaration.Name != null ? enumerationMemberDeclaration.Name.Text : null;
			enumerationMember.returnType = declaringType;
		}

		/// <summary>
		/// Builds one field for a single declarator. FillType calls it once per declarator, so int
		/// a, b; produces two definitions that share the declaration's flags and attributes.
		/// </summary>
		private void BuildField(SimpleReturnTypeMember fieldDefinition, ITypeDefinition declaringType, FieldDeclaration fieldDeclaration, VariableDeclarator variableDeclarator) {

			if (fieldDefinition == null)
				throw new ArgumentNullException(nameof(fieldDefinition));
			if (fieldDeclaration == null)
				throw new ArgumentNullException(nameof(fieldDeclaration));
			if (variableDeclarator == null)
				throw new ArgumentNullException(nameof(variableDeclarator));

			FillMemberCommon(fieldDefinition, declaringType, fieldDeclaration);

			// A constant declarator is recorded as both Static and Literal, which matches how
			// constant fields appear through reflection.
			if (variableDeclarator.Kind == VariableDeclaratorKind.Constant)
				fieldDefinition.MemberFlags |= TypeMemberFlags.Static | TypeMemberFlags.Literal;

			fieldDefinition.MemberName = variableDeclarator.Name != null ? variableDeclarator.Name.Text : null;
			fieldDefinition.returnType = variableDeclarator.Type != null ? ToTypeReference(variableDeclarator.Type) : null;
			// With no written type and an object creation initializer, the type is taken from the
			// first child of the creation expression, so a field initialised with new Foo() gets
			// the reference Foo.
			if (fieldDefinition.ReturnType == null && variableDeclarator.Initializer is ObjectCreationExpression && variableDeclarator.Initializer.Children != null && variableDeclarator.Initializer.Children.Count > 0)
				fieldDefinition.returnType = ToTypeReference(variableDeclarator.Initializer.Children[0] as QualifiedName);
		}

		/// <summary>
		/// Builds a generic method. It marks the method as a generic method definition, creates its
		/// type parameters with positions counted from 0 and owned by the method, and freezes that
		/// collection; FillMethod then fills the rest. A declaration without type parameters is
		/// refused with ArgumentNullException.
		/// </summary>
		private void FillGenericMethod(GenericMethodMember genericMethodDefinition, ITypeDefinition declaringType, MethodDeclaration methodDeclaration) {

			if (genericMethodDefinition == null)
				throw new ArgumentNullException(nameof(genericMethodDefinition));
			if (methodDeclaration == null)
				throw new ArgumentNullException(nameof(methodDeclaration));

			if (!methodDeclaration.HasTypeParameters)
				throw new ArgumentNullException(nameof(methodDeclaration));

			genericMethodDefinition.MemberFlags |= TypeMemberFlags.GenericMethod;
			genericMethodDefinition.MemberFlags |= TypeMemberFlags.GenericMethodDefinition;

			// FillMethod is called only after the generic flags are set. FillMethod checks
			// IsGenericMethodDefinition to decide whether to push a type parameter scope, so
			// swapping these steps would stop method type parameters from being resolved in
			// parameter types.
			// The type parameter collection is filled before FillMethod runs, so any scope
			// FillMethod pushes holds the method's own type parameters.
			genericMethodDefinition.typeParameters = new TypeParameterCollection();
			int typeParameterIndex = 0;
			GenericParameterDefinition methodTypeParameterReference;
			foreach (TypeParameter typeParameterNode in methodDeclaration.TypeParameters) {
				methodTypeParameterReference = new GenericParameterDefinition();
				FillTypeParameter(methodTypeParameterReference, typeParameterNode, typeParameterIndex++);
				methodTypeParameterReference.declaringMember = genericMethodDefinition;
				genericMethodDefinition.typeParameters.Add(methodTypeParameterReference);
			}
			genericMethodDefinition.typeParameters.IsReadOnlyCore = true;
			FillMethod(genericMethodDefinition, declaringType, methodDeclaration);
		}

		/// <summary>
		/// Interface counterpart of the method above, but with a different order: FillMethod runs
		/// first, and the generic flags and type parameters are added afterwards. The interface
		/// FillMethod never pushes a type parameter scope, so its parameter types are resolved
		/// without the method's own type parameters either way.
		/// </summary>
		private void FillGenericMethod(GenericMethodMember genericMethodDefinition, ITypeDefinition declaringType, InterfaceMethodDeclaration methodDeclaration) {

			if (genericMethodDefinition == null)
				throw new ArgumentNullException(nameof(genericMethodDefinition));
			if (methodDeclaration == null)
				throw new ArgumentNullException(nameof(methodDeclaration));

			if (!methodDeclaration.HasTypeParameters)
				throw new ArgumentNullException(nameof(methodDeclaration));

			FillMethod(genericMethodDefinition, declaringType, methodDeclaration);
			genericMethodDefinition.MemberFlags |= TypeMemberFlags.GenericMethod;
			genericMethodDefinition.MemberFlags |= TypeMemberFlags.GenericMethodDefinition;

			genericMethodDefinition.typeParameters = new TypeParameterCollection();
			int typeParameterIndex = 0;
			GenericParameterDefinition methodTypeParameterReference;
			foreach (TypeParameter typeParameterNode in methodDeclaration.TypeParameters) {
				methodTypeParameterReference = new GenericParameterDefinition();
				FillTypeParameter(methodTypeParameterReference, typeParameterNode, typeParameterIndex++);
				methodTypeParameterReference.declaringMember = genericMethodDefinition;
				genericMethodDefinition.typeParameters.Add(methodTypeParameterReference);
			}
			genericMethodDefinition.typeParameters.IsReadOnlyCore = true;
		}

		/// <summary>
		/// Creates the type parameter definitions before FillType runs, with positions from 0 and
		/// each one owned by the new type. FillType pushes TypeParameters as a scope so that
		/// members can refer to them, and that needs this collection to be in place first.
		/// </summary>
		private void FillGenericType(GenericReflectedType reflectionTypeDefinition, string namespaceString, INamespaceDeclaration parentNamespace, ITypeDefinition declaringType, TypeDeclaration typeDeclaration) {

			if (reflectionTypeDefinition == null)
				throw new ArgumentNullException(nameof(reflectionTypeDefinition));
			if (typeDeclaration == null)
				throw new ArgumentNullException(nameof(typeDeclaration));

			IList<TypeParameter> typeParameters = GetTypeParameters(typeDeclaration);
			if (typeParameters != null) {
				reflectionTypeDefinition.TypeParameterList = new TypeParameterCollection();
				int typeParameterIndex = 0;
				GenericParameterDefinition typeParameterDefinition;
				foreach (TypeParameter typeParameterNode in typeParameters) {
					typeParameterDefinition = new GenericParameterDefinition();
					FillTypeParameter(typeParameterDefinition, typeParameterNode, typeParameterIndex++);
					typeParameterDefinition.declaringType = reflectionTypeDefinition;
					reflectionTypeDefinition.TypeParameterList.Add(typeParameterDefinition);
				}
				reflectionTypeDefinition.TypeParameterList.IsReadOnlyCore = true;
			}

			FillType(reflectionTypeDefinition, namespaceString, parentNamespace, declaringType, typeDeclaration);
		}

		/// <summary>
		/// Fills a class or structure method in this order: common flags, Async, name and return
		/// type, then parameters. The method's type parameter scope is pushed only while the
		/// parameters are converted, and only when the method is a generic definition, which
		/// FillGenericMethod sets up beforehand.
		/// </summary>
		private void FillMethod(MethodMember methodDefinition, ITypeDefinition declaringType, MethodDeclaration methodDeclaration) {

			if (methodDefinition == null)
				throw new ArgumentNullException(nameof(methodDefinition));
			if (methodDeclaration == null)
				throw new ArgumentNullException(nameof(methodDeclaration));

			FillMemberCommon(methodDefinition, declaringType, methodDeclaration);

			if ((methodDeclaration.Modifiers & Modifiers.Async) == Modifiers.Async)
				methodDefinition.MemberFlags |= TypeMemberFlags.Async;

			methodDefinition.MemberName = methodDeclaration.Name != null ? methodDeclaration.Name.Text : null;
			methodDefinition.returnType = methodDeclaration.ReturnType != null && methodDeclaration.ReturnType.Type != null ? ToTypeReference(methodDeclaration.ReturnType.Type) : null;

			if (methodDeclaration.HasParameters) {
				if (methodDefinition.IsGenericMethodDefinition)
					PushTypeParameterScope(methodDefinition.TypeParameters);

				bool isFirstParameter = true;
				methodDefinition.parameters = new ParameterCollection();
				ParameterDefinition parameterDefinition;
				foreach (ParameterDeclaration parameterNode in methodDeclaration.Parameters) {
					parameterDefinition = new ParameterDefinition();
					FillParameter(parameterDefinition, parameterNode, methodDefinition);
					methodDefinition.parameters.Add(parameterDefinition);
					// Only the first parameter of a static method takes part in extension
					// detection, and it works both ways. A parameter declared with the extension
					// modifier marks the method Extension. A method already marked Extension by
					// its attribute in FillMemberCommon passes the modifier down to that
					// parameter.
					if (isFirstParameter && methodDefinition.IsStatic) {
						if (parameterDefinition.IsExtension)
							methodDefinition.MemberFlags |= TypeMemberFlags.Extension;
						else if (methodDefinition.IsExtension)
							parameterDefinition.modifiers |= ParameterDefinition.ParameterModifiers2.Extension;
					}
					isFirstParameter = false;
				}
				methodDefinition.parameters.IsReadOnlyCore = true;

				if (methodDefinition.IsGenericMethodDefinition)
					PopTypeParameterScope();
			}
		}

		/// <summary>
		/// Interface method variant, with no Async flag, no extension handling and no type
		/// parameter scope of its own. Parameters are converted with whatever scopes are active;
		/// inside FillType that includes the scope of a generic interface.
		/// </summary>
		private void FillMethod(MethodMember methodDefinition, ITypeDefinition declaringType, InterfaceMethodDeclaration methodDeclaration) {

			if (methodDefinition == null)
				throw new ArgumentNullException(nameof(methodDefinition));
			if (methodDeclaration == null)
				throw new ArgumentNullException(nameof(methodDeclaration));

			FillMemberCommon(methodDefinition, declaringType, methodDeclaration);

			methodDefinition.MemberName = methodDeclaration.Name != null ? methodDeclaration.Name.Text : null;
			methodDefinition.returnType = methodDeclaration.ReturnType != null && methodDeclaration.ReturnType.Type != null ? ToTypeReference(methodDeclaration.ReturnType.Type) : null;

			if (methodDeclaration.HasParameters) {
				methodDefinition.parameters = new ParameterCollection();
				ParameterDefinition parameterDefinition;
				foreach (ParameterDeclaration parameterNode in methodDeclaration.Parameters) {
					parameterDefinition = new ParameterDefinition();
					FillParameter(parameterDefinition, parameterNode, methodDefinition);
					methodDefinition.parameters.Add(parameterDefinition);
				}
				methodDefinition.parameters.IsReadOnlyCore = true;
			}
		}

		/// <summary>
		/// Fills a written constructor: common flags including Constructor, the declared name, then
		/// its parameters. Both CreateMemberDefinition and FillType use it; implicit constructors
		/// take the separate ImplicitDefaultConstructorDefinition path in FillType.
		/// </summary>
		private void InitializeConstructor(ConstructorDefinition constructorDefinition, ITypeDefinition declaringType, ConstructorDeclaration constructorDeclaration) {

			if (constructorDefinition == null)
				throw new ArgumentNullException(nameof(constructorDefinition));
			if (constructorDeclaration == null)
				throw new ArgumentNullException(nameof(constructorDeclaration));

			FillMemberCommon(constructorDefinition, declaringType, constructorDeclaration);

			constructorDefinition.MemberName = constructorDeclaration.Name != null ? constructorDeclaration.Name.Text : null;
			if (constructorDeclaration.HasParameters) {
				constructorDefinition.ParameterList = new ParameterCollection();
				foreach (ParameterDeclaration parameterNode in constructorDeclaration.Parameters) {
					ParameterDefinition parameterDefinition = new ParameterDefinition();
					FillParameter(parameterDefinition, parameterNode, constructorDefinition);
					constructorDefinition.ParameterList.Add(parameterDefinition);
				}
				constructorDefinition.ParameterList.IsReadOnlyCore = true;
			}
		}

		/// <summary>
		/// Operators get common flags, a return type and parameters. Unlike the other Fill methods,
		/// this one sets no member name.
		/// </summary>
		private void FillOperator(ReflectionNode operatorDefinition, ITypeDefinition declaringType, OperatorDeclaration operatorDeclaration) {

			if (operatorDefinition == null)
				throw new ArgumentNullException(nameof(operatorDefinition));
			if (operatorDeclaration == null)
				throw new ArgumentNullException(nameof(operatorDeclaration));

			FillMemberCommon(operatorDefinition, declaringType, operatorDeclaration);

			operatorDefinition.returnType = operatorDeclaration.ReturnType != null && operatorDeclaration.ReturnType.Type != null ? ToTypeReference(operatorDeclaration.ReturnType.Type) : null;

			if (operatorDeclaration.HasParameters) {
				operatorDefinition.parameters = new ParameterCollection();
				ParameterDefinition parameterDefinition;
				foreach (ParameterDeclaration parameterNode in operatorDeclaration.Parameters) {
					parameterDefinition = new ParameterDefinition();
					FillParameter(parameterDefinition, parameterNode, operatorDefinition);
					operatorDefinition.parameters.Add(parameterDefinition);
				}
				operatorDefinition.parameters.IsReadOnlyCore = true;
			}
		}

		/// <summary>
		/// Fills one parameter from its declaration. Both the Input and ByReference modifiers
		/// become ByReference, but only when a type could be converted. Extension, Optional, Output
		/// and ParameterArray are each copied one for one.
		/// </summary>
		private void FillParameter(ParameterDefinition parameterDefinition, ParameterDeclaration parameterDeclaration, ITypeMemberDefinition declaringTypeMember) {

			if (parameterDefinition == null)
				throw new ArgumentNullException(nameof(parameterDefinition));
			if (parameterDeclaration == null)
				throw new ArgumentNullException(nameof(parameterDeclaration));

			bool isIn = ((parameterDeclaration.Modifiers & ParameterModifiers.Input) == ParameterModifiers.Input) || ((parameterDeclaration.Modifiers & ParameterModifiers.ByReference) == ParameterModifiers.ByReference);

			parameterDefinition.declaringMember = declaringTypeMember;
			parameterDefinition.parameterName = parameterDeclaration.Name != null ? parameterDeclaration.Name.Text : null;
			parameterDefinition.parameterType = parameterDeclaration.Type != null ? ToTypeReference(parameterDeclaration.Type) : null;
			if (parameterDefinition.Type != null) {
				if (isIn)
					parameterDefinition.modifiers |= ParameterDefinition.ParameterModifiers2.ByReference;
			}
			if ((parameterDeclaration.Modifiers & ParameterModifiers.Extension) == ParameterModifiers.Extension)
				parameterDefinition.modifiers |= ParameterDefinition.ParameterModifiers2.Extension;

			if ((parameterDeclaration.Modifiers & ParameterModifiers.Optional) == ParameterModifiers.Optional)
				parameterDefinition.modifiers |= ParameterDefinition.ParameterModifiers2.Optional;

			if ((parameterDeclaration.Modifiers & ParameterModifiers.Output) == ParameterModifiers.Output)
				parameterDefinition.modifiers |= ParameterDefinition.ParameterModifiers2.Output;

			if ((parameterDeclaration.Modifiers & ParameterModifiers.ParameterArray) == ParameterModifiers.ParameterArray)
				parameterDefinition.modifiers |= ParameterDefinition.ParameterModifiers2.ParameterArray;
		}

		/// <summary>
		/// Fills a class or structure property. Accessors are found by kind, with the last one of
		/// each kind winning. A getter alone gives ReadOnly and a setter alone gives WriteOnly; a
		/// property with both or with neither gets neither flag. Default comes from the Default
		/// modifier or from a name equal to the one stored in DefaultMemberNames for the declaring
		/// type.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void FillProperty(MethodSignatureDefinition propertyDefinition, ITypeDefinition declaringType, PropertyDeclaration propertyDeclaration) {

			if (propertyDefinition == null)
				throw new ArgumentNullException(nameof(propertyDefinition));
			if (propertyDeclaration == null)
				throw new ArgumentNullException(nameof(propertyDeclaration));

			FillMemberCommon(propertyDefinition, declaringType, propertyDeclaration);

			propertyDefinition.MemberName = propertyDeclaration.Name != null ? propertyDeclaration.Name.Text : null;
			propertyDefinition.returnType = propertyDeclaration.Type != null && propertyDeclaration.Type.Type != null ? ToTypeReference(propertyDeclaration.Type.Type) : null;

			AccessorDeclaration getterDeclaration = null;
			AccessorDeclaration setterDeclaration = null;
			if (propertyDeclaration.Body != null && propertyDeclaration.Body.HasAccessors) {
				foreach (AccessorDeclaration accessorNode in propertyDeclaration.Body.Accessors) {
					if (accessorNode != null) {
						switch (accessorNode.Kind) {
							case AccessorKind.Get:
								getterDeclaration = accessorNode;
								break;
							case AccessorKind.Set:
								setterDeclaration = accessorNode;
								break;
						}
					}
				}
			}

			if ((propertyDeclaration.Modifiers & Modifiers.Default) == Modifiers.Default)
				propertyDefinition.MemberFlags |= TypeMemberFlags.Default;

			if ((getterDeclaration != null) && (setterDeclaration == null)) {
				propertyDefinition.MemberFlags |= TypeMemberFlags.ReadOnly;
			} else if ((getterDeclaration == null) && (setterDeclaration != null)) {
				propertyDefinition.MemberFlags |= TypeMemberFlags.WriteOnly;
			}

			if (propertyDeclaration.HasParameters) {
				propertyDefinition.parameters = new ParameterCollection();
				ParameterDefinition parameterDefinition;
				foreach (ParameterDeclaration parameterNode in propertyDeclaration.Parameters) {
					parameterDefinition = new ParameterDefinition();
					FillParameter(parameterDefinition, parameterNode, propertyDefinition);
					propertyDefinition.parameters.Add(parameterDefinition);
				}
				propertyDefinition.parameters.IsReadOnlyCore = true;
			}

			string defaultMemberName;
			// Uses plain == on strings, so the match is ordinal and exact.
			if ((declaringType != null) && (DefaultMemberNames.TryGetValue(declaringType, out defaultMemberName))) {
				if (propertyDefinition.MemberName == defaultMemberName) {
					propertyDefinition.MemberFlags |= TypeMemberFlags.Default;
				}
			}

			// When both accessors are present, each gets its own visibility, falling back to the
			// property's visibility bits when it has no modifier. If the two differ, the one with
			// the numerically smaller flag value is taken as the more restrictive. Its Restricted
			// flag is set and its visibility is recorded through the matching Accessor flags;
			// Assembly and Family together give both.
			if ((getterDeclaration != null) && (setterDeclaration != null)) {

				TypeMemberFlags visibilityMask = TypeMemberFlags.Private | TypeMemberFlags.Assembly | TypeMemberFlags.Family | TypeMemberFlags.Public;
				TypeMemberFlags getterVisibility = ToMemberAccessFlags(getterDeclaration.Modifiers, propertyDefinition.MemberFlags & visibilityMask);
				TypeMemberFlags setterVisibility = ToMemberAccessFlags(setterDeclaration.Modifiers, propertyDefinition.MemberFlags & visibilityMask);
				if (getterVisibility != setterVisibility) {

					TypeMemberFlags moreRestrictiveVisibility;
					if (getterVisibility < setterVisibility) {
						propertyDefinition.MemberFlags |= TypeMemberFlags.GetAccessorRestricted;
						moreRestrictiveVisibility = getterVisibility;
					} else {
						propertyDefinition.MemberFlags |= TypeMemberFlags.SetAccessorRestricted;
						moreRestrictiveVisibility = setterVisibility;
					}

					switch (moreRestrictiveVisibility) {
						case TypeMemberFlags.Private:
							propertyDefinition.MemberFlags |= TypeMemberFlags.PrivateAccessor;
							break;

						case TypeMemberFlags.Assembly:
							propertyDefinition.MemberFlags |= TypeMemberFlags.AssemblyAccessor;
							break;

						case TypeMemberFlags.Family:
							propertyDefinition.MemberFlags |= TypeMemberFlags.FamilyAccessor;
							break;

						case TypeMemberFlags.Assembly | TypeMemberFlags.Family:
							propertyDefinition.MemberFlags |= TypeMemberFlags.AssemblyAccessor | TypeMemberFlags.FamilyAccessor;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Interface property variant. It has the same accessor, ReadOnly, WriteOnly, parameter and
		/// default-name handling, but no per-accessor visibility, since FillMemberCommon makes
		/// interface members Public.
		/// </summary>
		private void FillProperty(MethodSignatureDefinition propertyDefinition, ITypeDefinition declaringType, InterfacePropertyDeclaration propertyDeclaration) {

			if (propertyDefinition == null)
				throw new ArgumentNullException(nameof(propertyDefinition));
			if (propertyDeclaration == null)
				throw new ArgumentNullException(nameof(propertyDeclaration));

			FillMemberCommon(propertyDefinition, declaringType, propertyDeclaration);

			propertyDefinition.MemberName = propertyDeclaration.Name != null ? propertyDeclaration.Name.Text : null;
			propertyDefinition.returnType = propertyDeclaration.Type != null && propertyDeclaration.Type.Type != null ? ToTypeReference(propertyDeclaration.Type.Type) : null;

			InterfaceAccessorDeclaration getterDeclaration = null;
			InterfaceAccessorDeclaration setterDeclaration = null;
			if (propertyDeclaration.HasAccessors) {
				foreach (InterfaceAccessorDeclaration accessorNode in propertyDeclaration.Accessors) {
					if (accessorNode != null) {
						switch (accessorNode.Kind) {
							case AccessorKind.Get:
								getterDeclaration = accessorNode;
								break;
							case AccessorKind.Set:
								setterDeclaration = accessorNode;
								break;
						}
					}
				}
			}

			if ((propertyDeclaration.Modifiers & Modifiers.Default) == Modifiers.Default)
				propertyDefinition.MemberFlags |= TypeMemberFlags.Default;

			if ((getterDeclaration != null) && (setterDeclaration == null)) {
				propertyDefinition.MemberFlags |= TypeMemberFlags.ReadOnly;
			} else if ((getterDeclaration == null) && (setterDeclaration != null)) {
				propertyDefinition.MemberFlags |= TypeMemberFlags.WriteOnly;
			}

			if (propertyDeclaration.HasParameters) {
				propertyDefinition.parameters = new ParameterCollection();
				ParameterDefinition parameterDefinition;
				foreach (ParameterDeclaration parameterNode in propertyDeclaration.Parameters) {
					parameterDefinition = new ParameterDefinition();
					FillParameter(parameterDefinition, parameterNode, propertyDefinition);
					propertyDefinition.parameters.Add(parameterDefinition);
				}
				propertyDefinition.parameters.IsReadOnlyCore = true;
			}

			string defaultMemberName;
			if ((declaringType != null) && (DefaultMemberNames.TryGetValue(declaringType, out defaultMemberName))) {
				if (propertyDefinition.MemberName == defaultMemberName) {
					propertyDefinition.MemberFlags |= TypeMemberFlags.Default;
				}
			}
		}

		/// <summary>
		/// Sets the kind flag, the access flags (internal when no access modifier is given),
		/// Generic and GenericDefinition when type parameters exist, and Abstract and Sealed; it
		/// then scans the attributes. Attributes are matched by the text of their last identifier,
		/// with or without the Attribute suffix, so DefaultMember and DefaultMemberAttribute are
		/// treated alike. Attribute names that carry type arguments are skipped.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void FillTypeModifiers(ReflectedType reflectionTypeDefinition, TypeDeclaration typeDeclaration) {

			if (reflectionTypeDefinition == null)
				throw new ArgumentNullException(nameof(reflectionTypeDefinition));
			if (typeDeclaration == null)
				throw new ArgumentNullException(nameof(typeDeclaration));

			switch (typeDeclaration.Kind) {
				case TypeDeclarationKind.Class:
					reflectionTypeDefinition.Attributes |= TypeFlags.ClassFlag;
					ClassDeclaration classDeclaration = typeDeclaration as ClassDeclaration;
					if ((classDeclaration != null) && (classDeclaration.IsStandardModule))
						reflectionTypeDefinition.Attributes |= TypeFlags.StandardModule;
					break;
				case TypeDeclarationKind.Delegate:
					reflectionTypeDefinition.Attributes |= TypeFlags.DelegateFlag;
					break;
				case TypeDeclarationKind.Enumeration:
					reflectionTypeDefinition.Attributes |= TypeFlags.EnumerationFlag;
					break;
				case TypeDeclarationKind.Interface:
					reflectionTypeDefinition.Attributes |= TypeFlags.InterfaceFlag;
					break;
				case TypeDeclarationKind.Structure:
					reflectionTypeDefinition.Attributes |= TypeFlags.StructureFlag;
					break;
			}

			reflectionTypeDefinition.Attributes |= ToAccessFlags(typeDeclaration.Modifiers, TypeFlags.AccessInternal);

			IList<TypeParameter> typeParameters = GetTypeParameters(typeDeclaration);
			if (typeParameters != null) {
				reflectionTypeDefinition.Attributes |= TypeFlags.Generic;
				reflectionTypeDefinition.Attributes |= TypeFlags.GenericDefinition;
			}

			if ((typeDeclaration.Modifiers & Modifiers.Abstract) == Modifiers.Abstract)
				reflectionTypeDefinition.Attributes |= TypeFlags.Abstract;

			if ((typeDeclaration.Modifiers & Modifiers.Final) == Modifiers.Final)
				reflectionTypeDefinition.Attributes |= TypeFlags.Sealed;

			if (typeDeclaration.HasAttributeSections) {
				foreach (AttributeSection attributeSection in typeDeclaration.AttributeSections) {
					if ((attributeSection != null) && (attributeSection.HasAttributes)) {
						foreach (Attribute attributeNode in attributeSection.Attributes) {
							if ((attributeNode != null) && (attributeNode.Type != null) && (attributeNode.Type.HasIdentifiers)) {

								SimpleName attributeSimpleName = attributeNode.Type.Identifiers.LastOrDefault();
								if ((attributeSimpleName != null) && (!attributeSimpleName.HasTypeArguments)) {
									switch (attributeSimpleName.Text) {
										case "AttributeUsage":
										case "AttributeUsageAttribute":

											// Only a first argument written as a member access is
											// examined. Its whole name text is compared, ignoring
											// case, with AttributeTargets.Method and then
											// AttributeTargets.Property, and any other text sets
											// nothing. The continue statements move on to the next
											// attribute.
											if (!attributeNode.HasArguments)
												continue;

											AttributeArgument targetArgument = attributeNode.Arguments[0];
											if (targetArgument == null)
												continue;

											MemberAccess attributeTargetsMemberAccess = targetArgument.Expression as MemberAccess;
											if ((attributeTargetsMemberAccess == null) || (attributeTargetsMemberAccess.Name == null))
												continue;

											if (String.Compare(attributeTargetsMemberAccess.Name.Text, "AttributeTargets.Method", StringComparison.OrdinalIgnoreCase) == 0) {
												reflectionTypeDefinition.Attributes |= TypeFlags.AttributeTargetsMethod;
												continue;
											}

											if (String.Compare(attributeTargetsMemberAccess.Name.Text, "AttributeTargets.Property", StringComparison.OrdinalIgnoreCase) != 0)
												continue;

											reflectionTypeDefinition.Attributes |= TypeFlags.AttributeTargetsProperty;
											continue;

										case "VBFixed":
										case "VBFixedAttribute":

											reflectionTypeDefinition.Attributes |= TypeFlags.HasFixedAttribute;
											continue;

										case "DefaultMember":
										case "DefaultMemberAttribute":

											// Only a literal first argument is stored. Its string
											// value overwrites any earlier entry for this type, so
											// the last DefaultMember attribute wins.
											if (attributeNode.HasArguments) {
												AttributeArgument defaultMemberArgument = attributeNode.Arguments[0];
												if (defaultMemberArgument != null) {
													LiteralExpression defaultMemberLiteral = defaultMemberArgument.Expression as LiteralExpression;
													if (defaultMemberLiteral != null) {
														DefaultMemberNames[reflectionTypeDefinition] = defaultMemberLiteral.StringValue;
													}
												}
											}
											break;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills a type from its declaration in this order: modifiers, identity and namespace;
		/// kind-specific base types and member nodes; converted base references; members, inside
		/// the type's own type parameter scope; and finally the extension flag and the qualified
		/// name. Nested types are read recursively through ReadType with this type as their
		/// declaring type.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "ValueType")]
		[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "MulticastDelegate")]
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.SimpleName.set_Text(System.String)")]
		private void FillType(ReflectedType reflectionTypeDefinition, string namespaceString, INamespaceDeclaration parentNamespace, ITypeDefinition declaringType, TypeDeclaration typeDeclaration) {

			if (reflectionTypeDefinition == null)
				throw new ArgumentNullException(nameof(reflectionTypeDefinition));
			if (namespaceString == null)
				throw new ArgumentNullException(nameof(namespaceString));
			if (typeDeclaration == null)
				throw new ArgumentNullException(nameof(typeDeclaration));
			FillTypeModifiers(reflectionTypeDefinition, typeDeclaration);

			reflectionTypeDefinition.AssemblyNameRef = assemblyName;
			reflectionTypeDefinition.DeclaringTypeRef = declaringType;
			reflectionTypeDefinition.DocumentationText = typeDeclaration.DocumentationComment != null ? typeDeclaration.DocumentationComment.Text : null;
			// ReadType returns before calling here when the name is null, so the name is present
			// on that path.
			reflectionTypeDefinition.TypeName = typeDeclaration.Name.Text;
			reflectionTypeDefinition.NamespaceName = namespaceString;
			reflectionTypeDefinition.NamespaceDecl = parentNamespace;

			IList<QualifiedName> baseTypeList = null;
			QualifiedName objectQualifiedName = null;
			IList<IAstNode> typeMemberList = null;
			bool hasDefaultConstructorDefinition = false;

			switch (typeDeclaration.Kind) {

				case TypeDeclarationKind.Class:

					ClassDeclaration classDeclaration = typeDeclaration as ClassDeclaration;
					if (classDeclaration != null) {

						// A class whose listed bases include one whose last identifier is
						// ValueType gets no implicit System.Object base. Any other class has
						// global::System.Object appended after its declared bases.
						bool foundSystemValueTypeBaseType = false;
						if (classDeclaration.HasBaseTypes) {
							baseTypeList = classDeclaration.BaseTypes;
							if (baseTypeList != null) {
								foreach (QualifiedName baseQualifiedName in baseTypeList) {
									if ((baseQualifiedName != null) && (baseQualifiedName.HasIdentifiers) && (baseQualifiedName.Identifiers.Count > 0) && (baseQualifiedName.Identifiers.Last().Text == "ValueType")) {
										foundSystemValueTypeBaseType = true;
										break;
									}
								}
							}
						}

						if (!foundSystemValueTypeBaseType) {
							objectQualifiedName = new QualifiedName() { IsGlobal = true };
							objectQualifiedName.Identifiers.Add(new SimpleName() { Text = "System" });
							objectQualifiedName.Identifiers.Add(new SimpleName() { Text = "Object" });
						}

						if ((classDeclaration.Body != null) && (classDeclaration.Body.HasMembers)) {
							typeMemberList = classDeclaration.Body.Members;
						}

						// A non-static class with no instance constructor receives an implicit
						// default constructor; static constructors do not count. Member nodes are
						// recognised as constructors by their node Id, then cast so their
						// modifiers can be read.
						if ((typeDeclaration.Modifiers & Modifiers.Static) != Modifiers.Static)
							if ((typeMemberList == null) || (!typeMemberList.Any(ctor => ((ctor.Id == ConstructorDeclarationNodeId) && ((((ConstructorDeclaration)ctor).Modifiers & Modifiers.Static) != Modifiers.Static)))))
								hasDefaultConstructorDefinition = true;
					}
					break;

				case TypeDeclarationKind.Delegate:

					// A delegate gets System.MulticastDelegate as its base and one synthesized
					// public virtual Invoke method with the delegate's return type and parameters.
					// Its member list is built and frozen here. typeMemberList stays null and no
					// default constructor is requested, so the general member block below is
					// skipped and does not replace this list.
					DelegateDeclaration delegateDeclaration = typeDeclaration as DelegateDeclaration;
					if (delegateDeclaration != null) {

						objectQualifiedName = new QualifiedName() { IsGlobal = true };
						objectQualifiedName.Identifiers.Add(new SimpleName() { Text = "System" });
						objectQualifiedName.Identifiers.Add(new SimpleName() { Text = "MulticastDelegate" });

						MethodMember invokeMethodDefinition = new MethodMember();
						invokeMethodDefinition.OwningType = reflectionTypeDefinition;
						invokeMethodDefinition.MemberFlags = TypeMemberFlags.Virtual | TypeMemberFlags.Public;
						invokeMethodDefinition.MemberName = "Invoke";
						invokeMethodDefinition.returnType = delegateDeclaration.ReturnType != null && delegateDeclaration.ReturnType.Type != null ? ToTypeReference(delegateDeclaration.ReturnType.Type) : null;
						if (delegateDeclaration.HasParameters) {
							invokeMethodDefinition.parameters = new ParameterCollection();
							ParameterDefinition parameterDefinition;
							foreach (ParameterDeclaration parameterNode in delegateDeclaration.Parameters) {
								parameterDefinition = new ParameterDefinition();
								FillParameter(parameterDefinition, parameterNode, invokeMethodDefinition);
								invokeMethodDefinition.parameters.Add(parameterDefinition);
							}
							invokeMethodDefinition.parameters.IsReadOnlyCore = true;
						}

						reflectionTypeDefinition.MemberList = new TypeMemberCollection();
						reflectionTypeDefinition.MemberList.Add(invokeMethodDefinition);
						reflectionTypeDefinition.MemberList.IsReadOnlyCore = true;
					}
					break;

				case TypeDeclarationKind.Enumeration:

					EnumerationDeclaration enumerationDeclaration = typeDeclaration as EnumerationDeclaration;
					if (enumerationDeclaration != null) {

						objectQualifiedName = new QualifiedName() { IsGlobal = true };
						objectQualifiedName.Identifiers.Add(new SimpleName() { Text = "System" });
						objectQualifiedName.Identifiers.Add(new SimpleName() { Text = "Enum" });

						if ((enumerationDeclaration.Body != null) && (enumerationDeclaration.Body.HasMembers)) {
							// Enumeration members are copied into an IAstNode array. The copy runs
							// from the end to the start, but each member goes to its own index, so
							// source order is kept for the member loop below.
							typeMemberList = new IAstNode[enumerationDeclaration.Body.Members.Count];
							for (int index = typeMemberList.Count - 1; index >= 0; index--) {
								typeMemberList[index] = enumerationDeclaration.Body.Members[index];
							}
						}
					}
					break;

				case TypeDeclarationKind.Interface:

					InterfaceDeclaration interfaceDeclaration = typeDeclaration as InterfaceDeclaration;
					if (interfaceDeclaration != null) {
						// Interfaces keep only their declared bases and get no System.Object
						// entry, so an interface without bases ends up with no BaseTypeList at
						// all.
						if (interfaceDeclaration.HasBaseTypes) {
							baseTypeList = interfaceDeclaration.BaseTypes;
						}

						if ((interfaceDeclaration.Body != null) && (interfaceDeclaration.Body.HasMembers)) {
							typeMemberList = interfaceDeclaration.Body.Members;
						}
					}
					break;

				case TypeDeclarationKind.Structure:

					StructureDeclaration structureDeclaration = typeDeclaration as StructureDeclaration;
					if (structureDeclaration != null) {

						objectQualifiedName = new QualifiedName() { IsGlobal = true };
						objectQualifiedName.Identifiers.Add(new SimpleName() { Text = "System" });
						objectQualifiedName.Identifiers.Add(new SimpleName() { Text = "ValueType" });

						if (structureDeclaration.HasBaseTypes) {
							baseTypeList = structureDeclaration.BaseTypes;
						}

						if ((structureDeclaration.Body != null) && (structureDeclaration.Body.HasMembers)) {
							typeMemberList = structureDeclaration.Body.Members;
						}

						// Structures always get System.ValueType as a base, appended after any
						// declared bases, and follow the class rule for the implicit default
						// constructor.
						if ((typeDeclaration.Modifiers & Modifiers.Static) != Modifiers.Static) {
							if ((typeMemberList == null) || (!typeMemberList.Any(ctor => ((ctor.Id == ConstructorDeclarationNodeId) && ((((ConstructorDeclaration)ctor).Modifiers & Modifiers.Static) != Modifiers.Static)))))
								hasDefaultConstructorDefinition = true;
						}
					}
					break;
			}

			// Declared bases come first and the implicit base comes last; for class C : IFoo the
			// list is IFoo, then global::System.Object. These references are converted before the
			// type's own type parameter scope is pushed below.
			if ((baseTypeList != null) || (objectQualifiedName != null)) {
				reflectionTypeDefinition.BaseTypeList = new TypeReferenceCache();
				if (baseTypeList != null) {
					foreach (QualifiedName baseTypeNode in baseTypeList) {
						reflectionTypeDefinition.BaseTypeList.Add(ToTypeReference(baseTypeNode));
					}
				}
				if (objectQualifiedName != null) {
					reflectionTypeDefinition.BaseTypeList.Add(ToTypeReference(objectQualifiedName));
				}
				reflectionTypeDefinition.BaseTypeList.IsReadOnlyCore = true;
			}

			// The type's parameters are in scope for every member and nested type converted until
			// the matching pop near the end. Both the push and the pop test
			// IsGenericTypeDefinition, so they stay paired.
			if (reflectionTypeDefinition.IsGenericTypeDefinition)
				PushTypeParameterScope(reflectionTypeDefinition.TypeParameters);

			bool hasExtensionMethods = false;

			if ((hasDefaultConstructorDefinition) || (typeMemberList != null)) {
				List<ITypeMemberDefinition> typeMemberDefinitionList = new List<ITypeMemberDefinition>();

				if (typeMemberList != null) {
					TypeMemberDefinitionBase[] mappedTypeMembers;

					// Each member node is either a nested type, which is read recursively, or a
					// member declaration mapped to one or more definitions; other nodes are
					// ignored. A Kind not listed in the switch leaves mappedTypeMembers null and
					// adds nothing.
					foreach (IAstNode typeMemberNode in typeMemberList) {
						if (typeMemberNode != null) {

							TypeDeclaration nestedTypeDeclaration = typeMemberNode as TypeDeclaration;
							if (nestedTypeDeclaration != null) {
								ReadType(namespaceString, reflectionTypeDefinition, nestedTypeDeclaration);
							} else {

								TypeMemberDeclaration typeMemberDeclaration = typeMemberNode as TypeMemberDeclaration;
								if (typeMemberDeclaration != null) {

									mappedTypeMembers = null;

									switch (typeMemberDeclaration.Kind) {

										case TypeMemberDeclarationKind.Constructor:
											mappedTypeMembers = new TypeMemberDefinitionBase[] { new ConstructorDefinition() };
											InitializeConstructor((ConstructorDefinition)mappedTypeMembers[0], reflectionTypeDefinition, typeMemberDeclaration as ConstructorDeclaration);
											break;

										case TypeMemberDeclarationKind.EnumerationMember:
											mappedTypeMembers = new TypeMemberDefinitionBase[] { new SimpleReturnTypeMember() };
											BuildEnumMember((SimpleReturnTypeMember)mappedTypeMembers[0], reflectionTypeDefinition, typeMemberDeclaration as EnumerationMemberDeclaration);
											break;

										case TypeMemberDeclarationKind.Event:
											EventDeclaration eventDeclaration = typeMemberDeclaration as EventDeclaration;
											// Events and fields yield one definition per
											// declarator. They are filled from last to first but
											// stored at their own index, so a declaration of A, B
											// gives A then B before sorting.
											mappedTypeMembers = new TypeMemberDefinitionBase[eventDeclaration.Declarators.Count];
											for (int index = eventDeclaration.Declarators.Count - 1; index >= 0; index--) {
												mappedTypeMembers[index] = new SimpleReturnMember();
												BuildEvent((SimpleReturnMember)mappedTypeMembers[index], reflectionTypeDefinition, eventDeclaration, eventDeclaration.Declarators[index]);
											}
											break;

										case TypeMemberDeclarationKind.Field:
											FieldDeclaration fieldDeclaration = typeMemberDeclaration as FieldDeclaration;
											mappedTypeMembers = new TypeMemberDefinitionBase[fieldDeclaration.Declarators.Count];
											for (int index = fieldDeclaration.Declarators.Count - 1; index >= 0; index--) {
												mappedTypeMembers[index] = new SimpleReturnTypeMember();
												BuildField((SimpleReturnTypeMember)mappedTypeMembers[index], reflectionTypeDefinition, fieldDeclaration, fieldDeclaration.Declarators[index]);
											}
											break;

										case TypeMemberDeclarationKind.InterfaceEvent:
											InterfaceEventDeclaration interfaceEventDeclaration = typeMemberDeclaration as InterfaceEventDeclaration;
											mappedTypeMembers = new TypeMemberDefinitionBase[1] { new SimpleReturnMember() };
											BuildEvent((SimpleReturnMember)mappedTypeMembers[0], reflectionTypeDefinition, interfaceEventDeclaration, interfaceEventDeclaration.Name);
											break;

										case TypeMemberDeclarationKind.InterfaceMethod:
											InterfaceMethodDeclaration interfaceMethodDeclaration = typeMemberDeclaration as InterfaceMethodDeclaration;
											if (interfaceMethodDeclaration != null) {
												if (interfaceMethodDeclaration.HasTypeParameters) {
													mappedTypeMembers = new TypeMemberDefinitionBase[] { new GenericMethodMember() };
													FillGenericMethod((GenericMethodMember)mappedTypeMembers[0], reflectionTypeDefinition, interfaceMethodDeclaration);
												} else {
													mappedTypeMembers = new TypeMemberDefinitionBase[] { new MethodMember() };
													FillMethod((MethodMember)mappedTypeMembers[0], reflectionTypeDefinition, interfaceMethodDeclaration);
												}
											}
											break;

										case TypeMemberDeclarationKind.InterfaceProperty:
											mappedTypeMembers = new TypeMemberDefinitionBase[1] { new MethodSignatureDefinition() };
											FillProperty((MethodSignatureDefinition)mappedTypeMembers[0], reflectionTypeDefinition, typeMemberDeclaration as InterfacePropertyDeclaration);
											break;

										case TypeMemberDeclarationKind.Method:
											MethodDeclaration methodDeclaration = typeMemberDeclaration as MethodDeclaration;
											if (methodDeclaration != null) {
												if (methodDeclaration.HasTypeParameters) {
													mappedTypeMembers = new TypeMemberDefinitionBase[1] { new GenericMethodMember() };
													FillGenericMethod((GenericMethodMember)mappedTypeMembers[0], reflectionTypeDefinition, methodDeclaration);
												} else {
													mappedTypeMembers = new TypeMemberDefinitionBase[1] { new MethodMember() };
													FillMethod((MethodMember)mappedTypeMembers[0], reflectionTypeDefinition, methodDeclaration);
												}
												// Only members of kind Method feed
												// hasExtensionMethods. Their Extension flag comes
												// from the attribute in FillMemberCommon or from the
												// first parameter's modifier in FillMethod.
												if (mappedTypeMembers[0].IsExtension)
													hasExtensionMethods = true;
											}
											break;

										case TypeMemberDeclarationKind.Operator:
											mappedTypeMembers = new TypeMemberDefinitionBase[1] { new ReflectionNode() };
											FillOperator((ReflectionNode)mappedTypeMembers[0], reflectionTypeDefinition, typeMemberDeclaration as OperatorDeclaration);
											break;

										case TypeMemberDeclarationKind.Property:
											mappedTypeMembers = new TypeMemberDefinitionBase[1] { new MethodSignatureDefinition() };
											FillProperty((MethodSignatureDefinition)mappedTypeMembers[0], reflectionTypeDefinition, typeMemberDeclaration as PropertyDeclaration);
											break;

									}

									if (mappedTypeMembers != null)
										typeMemberDefinitionList.AddRange(mappedTypeMembers);
								}
							}
						}
					}
				}

				// The implicit constructor is added after the written members and before sorting,
				// so it takes its place by name among the rest.
				if (hasDefaultConstructorDefinition)
					typeMemberDefinitionList.Add(new ImplicitDefaultConstructorDefinition(reflectionTypeDefinition));

				if (typeMemberDefinitionList.Count > 0) {
					// List.Sort is not stable, so members whose names compare equal, such as
					// overloads, may end up in any order relative to each other.
					typeMemberDefinitionList.Sort(CompareMemberNames);

					reflectionTypeDefinition.MemberList = new TypeMemberCollection();

					foreach (ITypeMemberDefinition typeMemberDefinition in typeMemberDefinitionList) {
						reflectionTypeDefinition.MemberList.Add(typeMemberDefinition);
					}

					reflectionTypeDefinition.MemberList.IsReadOnlyCore = true;
				}
			}

			// && binds tighter than ||, so this reads as (extension methods present and top-level
			// and static) or standard module. A standard module is always flagged Extension, while
			// a nested static class with extension methods is not, unless it is a standard module.
			if ((hasExtensionMethods) && (declaringType == null) && ((typeDeclaration.Modifiers & Modifiers.Static) == Modifiers.Static) || reflectionTypeDefinition.IsStandardModule) {
				reflectionTypeDefinition.Attributes |= TypeFlags.Extension;
			}

			// Pops the scope pushed before the members, which leaves the scope stack as the caller
			// had it.
			if (reflectionTypeDefinition.IsGenericTypeDefinition) {
				PopTypeParameterScope();
			}

			// Built last, once the name, declaring type, namespace and type parameters have all
			// been set, because BuildQualifiedName reads those properties.
			reflectionTypeDefinition.QualifiedTypeName = BuildQualifiedName(reflectionTypeDefinition);
		}

		/// <summary>
		/// Sets what every member kind shares: owning type, documentation text, one kind flag,
		/// visibility, modifier flags and attribute-based flags. Interface and enumeration members
		/// are always Public; every other kind takes its access modifier, or Private when it has
		/// none. Each Fill and Build method calls it first, so its later steps can test IsStatic,
		/// IsExtension and Kind.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void FillMemberCommon(TypeMemberDefinitionBase reflectionTypeMemberDefinitionBase, ITypeDefinition declaringType, TypeMemberDeclaration declarationMap) {

			if (reflectionTypeMemberDefinitionBase == null)
				throw new ArgumentNullException(nameof(reflectionTypeMemberDefinitionBase));
			if (declarationMap == null)
				throw new ArgumentNullException(nameof(declarationMap));

			reflectionTypeMemberDefinitionBase.OwningType = declaringType;
			reflectionTypeMemberDefinitionBase.DocumentationText = declarationMap.DocumentationComment != null ? declarationMap.DocumentationComment.Text : null;

			switch (declarationMap.Kind) {
				case TypeMemberDeclarationKind.Constructor:
					reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.Constructor;
					break;

				case TypeMemberDeclarationKind.Event:
				case TypeMemberDeclarationKind.InterfaceEvent:
					reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.Event;
					break;

				case TypeMemberDeclarationKind.EnumerationMember:
				case TypeMemberDeclarationKind.Field:
					reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.Field;
					break;

				case TypeMemberDeclarationKind.InterfaceMethod:
				case TypeMemberDeclarationKind.Method:
					reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.Method;
					break;

				case TypeMemberDeclarationKind.Operator:
					reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.Operator;
					break;

				case TypeMemberDeclarationKind.InterfaceProperty:
				case TypeMemberDeclarationKind.Property:
					reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.Property;
					break;
			}

			switch (declarationMap.Kind) {
				case TypeMemberDeclarationKind.EnumerationMember:
				case TypeMemberDeclarationKind.InterfaceEvent:
				case TypeMemberDeclarationKind.InterfaceMethod:
				case TypeMemberDeclarationKind.InterfaceProperty:
					reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.Public;
					break;

				default:
					reflectionTypeMemberDefinitionBase.MemberFlags |= ToMemberAccessFlags(declarationMap.Modifiers, TypeMemberFlags.Private);
					break;
			}

			if ((declarationMap.Modifiers & Modifiers.Abstract) == Modifiers.Abstract)
				reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.Abstract;

			if ((declarationMap.Modifiers & Modifiers.Final) == Modifiers.Final)
				reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.Final;

			if ((declarationMap.Modifiers & Modifiers.ReadOnly) == Modifiers.ReadOnly)
				reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.ReadOnly;

			if ((declarationMap.Modifiers & Modifiers.Static) == Modifiers.Static)
				reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.Static;

			if ((declarationMap.Modifiers & Modifiers.Virtual) == Modifiers.Virtual)
				reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.Virtual;

			// The attribute scan runs after the kind flag and Static are set, because the
			// Extension case reads Kind and IsStatic from the same definition.
			if (declarationMap.HasAttributeSections) {
				foreach (AttributeSection attributeSection in declarationMap.AttributeSections) {
					if ((attributeSection != null) && (attributeSection.HasAttributes)) {
						foreach (Attribute attributeNode in attributeSection.Attributes) {
							if ((attributeNode != null) && (attributeNode.Type != null) && (attributeNode.Type.HasIdentifiers)) {

								SimpleName attributeSimpleName = attributeNode.Type.Identifiers.LastOrDefault();
								if ((attributeSimpleName != null) && (!attributeSimpleName.HasTypeArguments)) {
									switch (attributeSimpleName.Text) {
										case "AttributeUsage":
										case "AttributeUsageAttribute":

											if (!attributeNode.HasArguments)
												continue;

											AttributeArgument targetArgument = attributeNode.Arguments[0];
											if (targetArgument == null)
												continue;

											MemberAccess attributeTargetsMemberAccess = targetArgument.Expression as MemberAccess;
											if ((attributeTargetsMemberAccess == null) || (attributeTargetsMemberAccess.Name == null))
												continue;

											if (String.Compare(attributeTargetsMemberAccess.Name.Text, "AttributeTargets.Method", StringComparison.OrdinalIgnoreCase) == 0) {
												reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.AttributeTargetsMethod;
												continue;
											}

											if (String.Compare(attributeTargetsMemberAccess.Name.Text, "AttributeTargets.Property", StringComparison.OrdinalIgnoreCase) != 0)
												continue;

											reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.AttributeTargetsProperty;
											continue;

										case "Extension":
										case "ExtensionAttribute":

											// Extension is honoured only on a static method whose
											// declaration is a MethodDeclaration with parameters;
											// anywhere else the attribute is ignored.
											if (reflectionTypeMemberDefinitionBase.Kind != TypeMemberDefinitionKind.Method)
												continue;

											if (!reflectionTypeMemberDefinitionBase.IsStatic)
												continue;

											MethodDeclaration methodDeclaration = declarationMap as MethodDeclaration;
											if ((methodDeclaration == null) || (!methodDeclaration.HasParameters))
												continue;

											reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.Extension;
											continue;

										case "VBFixed":
										case "VBFixedAttribute":

											reflectionTypeMemberDefinitionBase.MemberFlags |= TypeMemberFlags.HasFixedAttribute;
											continue;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies the constraint and variance flags, the name and the zero-based position, then
		/// converts each type constraint with ToTypeReference. Constraints are converted against
		/// the scopes active at call time, which do not yet include the parameter list being built.
		/// </summary>
		private void FillTypeParameter(GenericParameterDefinition typeParameter, TypeParameter typeParameterDeclaration, int index) {

			if (typeParameter == null)
				throw new ArgumentNullException(nameof(typeParameter));
			if (typeParameterDeclaration == null)
				throw new ArgumentNullException(nameof(typeParameterDeclaration));

			if (typeParameterDeclaration.HasDefaultConstructorConstraint)
				typeParameter.constraintAttributes |= GenericParameterAttributes.DefaultConstructorConstraint;

			if (typeParameterDeclaration.HasReferenceTypeConstraint)
				typeParameter.constraintAttributes |= GenericParameterAttributes.ReferenceTypeConstraint;

			if (typeParameterDeclaration.HasNotNullableValueTypeConstraint)
				typeParameter.constraintAttributes |= GenericParameterAttributes.NotNullableValueTypeConstraint;

			switch (typeParameterDeclaration.VarianceAnnotation) {
				case VarianceAnnotation.Contravariant:
					typeParameter.constraintAttributes |= GenericParameterAttributes.Contravariant;
					break;
				case VarianceAnnotation.Covariant:
					typeParameter.constraintAttributes |= GenericParameterAttributes.Covariant;
					break;
			}

			typeParameter.name = typeParameterDeclaration.Name;
			typeParameter.typeParameterPosition = index;

			if (typeParameterDeclaration.HasTypeConstraints) {
				typeParameter.cachedBaseTypes = new TypeReferenceCache();
				foreach (QualifiedName typeConstraintQualifiedName in typeParameterDeclaration.TypeConstraints) {
					typeParameter.cachedBaseTypes.Add(ToTypeReference(typeConstraintQualifiedName));
				}
				typeParameter.cachedBaseTypes.IsReadOnlyCore = true;
			}
		}

		/// <summary>
		/// Array syntax, such as int[], is marked public and sealed. The written name is stored
		/// only when there are identifiers; otherwise qualifiedName is left unset.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		private void FillNamedReference(TypeReference reflectionTypeReference, QualifiedName typeReferenceSyntax) {

			if (reflectionTypeReference == null)
				throw new ArgumentNullException(nameof(reflectionTypeReference));
			if (typeReferenceSyntax == null)
				throw new ArgumentNullException(nameof(typeReferenceSyntax));

			if (typeReferenceSyntax.HasArrayRankSpecifiers) {
				reflectionTypeReference.Attributes |= TypeFlags.AccessPublic;
				reflectionTypeReference.Attributes |= TypeFlags.Sealed;
			}

			if (typeReferenceSyntax.HasIdentifiers) {
				reflectionTypeReference.qualifiedName = new ReflectionQualifiedName(typeReferenceSyntax);
			}
		}

		/// <summary>
		/// Reads one file. It pushes a root scope with an empty name, reads top-level namespaces
		/// and types, and offers any other node to ReadUsingDirectives. The root's directives are
		/// frozen into arrays only after all members have been read, and the scope is then popped
		/// so the stack is empty again.
		/// </summary>
		private void ReadCompilationUnit(CompilationUnit compilationUnit) {

			// If there aren't any types at all, return
			if (!compilationUnit.HasMembers) {
				return;
			}

			NamespaceDeclaration2 rootScope = new NamespaceDeclaration2(String.Empty, null);
			NamespaceScopes.Push(rootScope);

			foreach (IAstNode asNode in compilationUnit.Members) {
				NamespaceDeclaration namespaceDeclaration = asNode as NamespaceDeclaration;
				if (namespaceDeclaration != null) {
					ReadNamespace(String.Empty, namespaceDeclaration);
				} else {

					TypeDeclaration typeDeclaration = asNode as TypeDeclaration;
					if (typeDeclaration != null) {
						ReadType(String.Empty, null, typeDeclaration);
					} else {
						ReadUsingDirectives(rootScope, asNode);
					}
				}
			}
			rootScope.CopyDirectivesToArrays();
			NamespaceScopes.Pop();
		}

		/// <summary>
		/// Reads one namespace body; an empty body returns before anything is pushed. A dotted name
		/// pushes one scope per non-empty part, each a child of the one before, and extends
		/// namespaceString with the separator and that part. The same number of scopes is popped
		/// and frozen at the end, so namespace A.B grows the stack by A and then by B.
		/// </summary>
		private void ReadNamespace(string namespaceString, NamespaceDeclaration namespaceDeclaration) {
			if ((namespaceDeclaration.Body == null) || (!namespaceDeclaration.Body.HasMembers))
				return;

			NamespaceDeclaration2 currentScope = NamespaceScopes.Peek();
			int pushedScopeCount = 0;

			if (namespaceDeclaration.Name != null) {
				foreach (SimpleName namespacePart in namespaceDeclaration.Name.Identifiers) {
					if (!String.IsNullOrEmpty(namespacePart.Text)) {
						if (namespaceString.Length > 0)
							namespaceString += Resources2.ResourceStrings.GetStringAt(6231);
						namespaceString += namespacePart.Text;
						currentScope = new NamespaceDeclaration2(namespacePart.Text, currentScope);
						NamespaceScopes.Push(currentScope);
						pushedScopeCount++;
					}
				}
			}

			// Using directives found here go to the innermost scope pushed, so in namespace A.B
			// they belong to B.
			foreach (IAstNode memberNode in namespaceDeclaration.Body.Members) {
				TypeDeclaration typeDeclaration = memberNode as TypeDeclaration;
				if (typeDeclaration != null) {
					ReadType(namespaceString, null, typeDeclaration);
				} else {
					NamespaceDeclaration nestedNamespaceDeclaration = memberNode as NamespaceDeclaration;
					if (nestedNamespaceDeclaration != null) {
						ReadNamespace(namespaceString, nestedNamespaceDeclaration);
					} else {
						ReadUsingDirectives(currentScope, memberNode);
					}
				}
			}

			while (pushedScopeCount-- > 0) {
				NamespaceDeclaration2 poppedScope = NamespaceScopes.Pop();
				poppedScope.CopyDirectivesToArrays();
			}
		}

		/// <summary>
		/// Creates a generic or plain definition depending on whether type parameters exist, and
		/// fills it against the current namespace scope. The new type is then registered as nested
		/// in its declaring ReflectedType, if any, and appended to AllTypes. An unnamed declaration
		/// returns null and is not recorded.
		/// </summary>
		private ITypeDefinition ReadType(string namespaceString, ITypeDefinition declaringTypeDefinition, TypeDeclaration typeDeclaration) {
			if (typeDeclaration.Name == null)
				return null;

			IList<TypeParameter> typeParameters = GetTypeParameters(typeDeclaration);

			ReflectedType reflectionTypeDefinition;
			if (typeParameters != null) {
				GenericReflectedType genericTypeDefinition = new GenericReflectedType();
				reflectionTypeDefinition = genericTypeDefinition;
				FillGenericType(genericTypeDefinition, namespaceString, NamespaceScopes.Peek(), declaringTypeDefinition, typeDeclaration);
			} else {
				reflectionTypeDefinition = new ReflectedType();
				FillType(reflectionTypeDefinition, namespaceString, NamespaceScopes.Peek(), declaringTypeDefinition, typeDeclaration);
			}

			ReflectedType parentTypeDefinition = reflectionTypeDefinition.DeclaringType as ReflectedType;
			if (parentTypeDefinition != null)
				parentTypeDefinition.AddNestedType(reflectionTypeDefinition);

			// Appended after FillType has already read the nested types, so for class Outer {
			// class Inner { } } AllTypes holds Inner before Outer.
			AllTypes.Add(reflectionTypeDefinition);

			return reflectionTypeDefinition;
		}

		/// <summary>
		/// Drops the innermost scope; a pop with no matching push is ignored. The list is emptied
		/// but kept in TypeParameterScopes for the next push at this depth.
		/// </summary>
		private void PopTypeParameterScope() {

			if (ScopeDepth < 0)
				return;

			if (ScopeDepth >= TypeParameterScopes.Count)
				return;

			int scopeIndex = ScopeDepth--;
			TypeParameterScopes[scopeIndex].Clear();
		}

		/// <summary>
		/// Opens a new innermost scope holding the given type parameters, reusing the emptied list
		/// at that depth when one exists. A null collection still opens an empty scope, so the
		/// later pop stays paired.
		/// </summary>
		private void PushTypeParameterScope(ITypeParameterCollection typeParameters) {

			ScopeDepth++;

			List<ITypeParameter> typeParameterList;
			if (ScopeDepth < TypeParameterScopes.Count) {
				typeParameterList = TypeParameterScopes[ScopeDepth];
			} else {
				typeParameterList = new List<ITypeParameter>();
				TypeParameterScopes.Add(typeParameterList);
			}

			if (typeParameters != null) {
				foreach (ITypeParameter key in typeParameters) {
					typeParameterList.Add(key);
				}
			}
		}

		/// <summary>
		/// Resets per-file state after GetTypes. AllTypes is replaced rather than cleared, because
		/// the old list has just been returned to the caller.
		/// </summary>
		private void ClearState() {
			DefaultMemberNames.Clear();
			NamespaceScopes.Clear();
			AllTypes = new List<ITypeDefinition>();
		}

		/// <summary>
		/// Cuts a name at its last backtick: List`1 gives List and Dictionary`2 gives Dictionary. A
		/// name without a backtick, or null, comes back unchanged.
		/// </summary>
		private static string GetSimpleTypeName(string value) {
			if (value != null) {
				int nameLength = value.LastIndexOf('`');

				if (nameLength != -1) {
					return value.Substring(0, nameLength);
				}
			}
			return value;
		}

		/// <summary>
		/// Imports the constructor.
		/// </summary>
		/// <param name="declaringType">The desired declaring type definition.</param>
		/// <param name="constructorDeclaration">The ConstructorDeclaration used to produce the ConstructorDefinition.</param>
		/// <returns>
		/// Returns an ITypeMemberDefinition.</returns>
		public ITypeMemberDefinition CreateMemberDefinition(ITypeDefinition declaringType, ConstructorDeclaration constructorDeclaration) {

			if (constructorDeclaration == null)
				throw new ArgumentNullException(nameof(constructorDeclaration));

			// Builds a standalone constructor definition. Nothing here adds it to AllTypes or to
			// the declaring type's member list.
			ConstructorDefinition constructorDefinition = new ConstructorDefinition();
			InitializeConstructor(constructorDefinition, declaringType, constructorDeclaration);
			return constructorDefinition;
		}

		/// <summary>
		/// Imports the method.
		/// </summary>
		/// <param name="declaringType">The desired declaring type definition.</param>
		/// <param name="methodDeclaration">The MethodDeclaration used to produce the MethodDefinition.</param>
		/// <returns>Returns an ITypeMemberDefinition.</returns>
		public ITypeMemberDefinition CreateMemberDefinition(ITypeDefinition declaringType, MethodDeclaration methodDeclaration) {

			if (methodDeclaration == null)
				throw new ArgumentNullException(nameof(methodDeclaration));

			// Chooses a generic or plain method the same way FillType does, so the method's own
			// type parameters become a scope only on the generic path. Other names resolve against
			// whatever type parameter scopes are active at call time.
			if (methodDeclaration.HasTypeParameters) {
				GenericMethodMember genericMethodDefinition = new GenericMethodMember();
				FillGenericMethod(genericMethodDefinition, declaringType, methodDeclaration);
				return genericMethodDefinition;
			} else {
				MethodMember methodDefinition = new MethodMember();
				FillMethod(methodDefinition, declaringType, methodDeclaration);
				return methodDefinition;
			}
		}

		/// <summary>
		/// Imports the operator.
		/// </summary>
		/// <param name="declaringType">The desired declaring type definition.</param>
		/// <param name="operatorDeclaration">The OperatorDeclaration used to produce the OperatorDefinition.</param>
		/// <returns>
		/// Returns an ITypeMemberDefinition.</returns>
		public ITypeMemberDefinition CreateMemberDefinition(ITypeDefinition declaringType, OperatorDeclaration operatorDeclaration) {

			if (operatorDeclaration == null)
				throw new ArgumentNullException(nameof(operatorDeclaration));

			// Wraps the operator in a ReflectionNode, filled exactly as FillType fills operator
			// members.
			ReflectionNode operatorDefinition = new ReflectionNode();
			FillOperator(operatorDefinition, declaringType, operatorDeclaration);
			return operatorDefinition;
		}

		/// <summary>
		/// Imports the property.
		/// </summary>
		/// <param name="declaringType">The desired declaring type definition.</param>
		/// <param name="propertyDeclaration">The PropertyDeclaration used to produce the PropertyDefinition.</param>
		/// <returns>
		/// Returns an ITypeMemberDefinition.</returns>
		public ITypeMemberDefinition CreateMemberDefinition(ITypeDefinition declaringType, PropertyDeclaration propertyDeclaration) {

			if (propertyDeclaration == null)
				throw new ArgumentNullException(nameof(propertyDeclaration));

			// Properties are represented as MethodSignatureDefinition. The default-member check
			// reads DefaultMemberNames, which holds entries only during a GetTypes pass, since
			// ClearState empties it afterwards.
			MethodSignatureDefinition propertyDefinition = new MethodSignatureDefinition();
			FillProperty(propertyDefinition, declaringType, propertyDeclaration);
			return propertyDefinition;
		}

		/// <summary>
		/// Builds the fully qualified name of the specified type definition.
		/// </summary>
		/// <param name="typeDefinition">The type definition.</param>
		/// <returns>
		/// Returns an IQualifiedName.
		/// </returns>
		public static IQualifiedName BuildQualifiedName(ITypeDefinition typeDefinition) {

			if (typeDefinition == null)
				throw new ArgumentNullException(nameof(typeDefinition));

			ISimpleName currentSimpleName;
			// Type arguments, when the definition has any, take precedence over type parameters;
			// otherwise the parameters' names are used, so an open List`1 with parameter T becomes
			// List<T>. In both cases the backtick suffix is removed from the simple name.
			if (typeDefinition.TypeArguments.Count > 0) {
				IQualifiedName[] typeArgumentQualifiedNames = new IQualifiedName[typeDefinition.TypeArguments.Count];
				for (int index = typeArgumentQualifiedNames.Length - 1; index >= 0; index--) {
					typeArgumentQualifiedNames[index] = typeDefinition.TypeArguments[index].QualifiedName;
				}
				currentSimpleName = new ReflectionSimpleName(GetSimpleTypeName(typeDefinition.Name), typeArgumentQualifiedNames);
			} else {
				IQualifiedName[] typeArgumentQualifiedNames = new IQualifiedName[typeDefinition.TypeParameters.Count];
				for (int index = typeArgumentQualifiedNames.Length - 1; index >= 0; index--) {
					typeArgumentQualifiedNames[index] = typeDefinition.TypeParameters[index].QualifiedName;
				}
				currentSimpleName = new ReflectionSimpleName(GetSimpleTypeName(typeDefinition.Name), typeArgumentQualifiedNames);
			}

			// A nested type is qualified by its declaring type's full name, built recursively, so
			// only the outermost type contributes the namespace; Outer.Inner in namespace N gives
			// N.Outer.Inner.
			if (typeDefinition.DeclaringType != null) {
				IQualifiedName baseQualifiedName = BuildQualifiedName(typeDefinition.DeclaringType);
				if (baseQualifiedName != null) {
					return new ReflectionQualifiedName(baseQualifiedName, currentSimpleName);
				}
			}

			// Otherwise the namespace is split on dots into one simple name per part, none with
			// type arguments, followed by the type's own name; namespace A.B and type C give the
			// parts A, B, C.
			if (!String.IsNullOrEmpty(typeDefinition.Namespace)) {
				string[] namespaceComponents = typeDefinition.Namespace.Split('.');
				ISimpleName[] parts = new ISimpleName[namespaceComponents.Length + 1];

				for (int index = 0; index < namespaceComponents.Length; index++) {
					parts[index] = new ReflectionSimpleName(namespaceComponents[index], new IQualifiedName[0]);
				}
				parts[parts.Length - 1] = currentSimpleName;

				return new ReflectionQualifiedName((string)null, true, parts);
			}

			// A type with neither a namespace nor a declaring type gets a one-part name.
			ISimpleName[] firstIdentifier = new ISimpleName[1];
			firstIdentifier[0] = currentSimpleName;
			return new ReflectionQualifiedName((string)null, true, firstIdentifier);
		}

		/// <summary>
		/// Imports the type definitions in the specified compilation unit.
		/// </summary>
		/// <param name="compilationUnit">The CompilationUnit in which to search to import type definitions.</param>
		/// <returns>An array of imported types.</returns>
		public IEnumerable<ITypeDefinition> GetTypes(CompilationUnit compilationUnit) {
			// Runs one read pass over the file and returns every type found, nested ones included,
			// then resets state so the same instance can read another file. The result is the list
			// object itself, not a copy. ClearState puts a new list in its place rather than
			// clearing it, so the returned list keeps its contents.
			if (compilationUnit == null)
				throw new ArgumentNullException(nameof(compilationUnit));

			ReadCompilationUnit(compilationUnit);

			List<ITypeDefinition> importedTypes = AllTypes;

			ClearState();

			return importedTypes;
		}

		/// <summary>
		/// Orders members by name for the member list sort. Null names count as empty and so sort
		/// first, and case is ignored unless the matcher is case-sensitive.
		/// </summary>
		private int CompareMemberNames(ITypeMemberDefinition x, ITypeMemberDefinition y) {

			string firstMemberName = x.Name ?? String.Empty;
			string secondMemberName = y.Name ?? String.Empty;

			return String.Compare(firstMemberName, secondMemberName, isCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
		}
	}
}
