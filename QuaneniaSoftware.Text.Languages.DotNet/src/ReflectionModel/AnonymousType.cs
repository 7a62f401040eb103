using System;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using SimpleName = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName;
using QualifiedName = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.QualifiedName;

namespace ReflectionModel
{
	internal class AnonymousType : TypeReferenceBase, IReflectionDefinition, ITypeReference, ITypeDefinition
	{
		private const string AnonymousClassName = "__AnonymousType";

		/// <summary>
		/// Optional member list filled in by the owner. While it is null, Members reports the
		/// shared empty collection.
		/// </summary>
		internal TypeMemberCollection MemberStore;
		
		public AnonymousType()
		{
			// Gives Access = Public, Kind = Class and IsSealed = true through the base flag
			// decoding.
			this.Attributes = TypeFlags.Sealed | TypeFlags.AccessPublic | TypeFlags.ClassFlag;
		}

		/// <summary>
		/// Gets a collection of base types.
		/// </summary>
		public ITypeReferenceCollection BaseTypes
		{
			get { return TypeReferenceCache.ObjectOnly; }
		}

		/// <summary>
		/// Gets the type that declares the current type, if it's nested.
		/// </summary>
		public ITypeDefinition DeclaringType
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the type's documentation comment, if any.
		/// </summary>
		public string DocumentationComment
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the type's full name, not including the namespace.
		/// </summary>
		public string FullName
		{
			get { return this.Name; }
		}
		
		/// <summary>
		/// Gets whether the type is anonymous.
		/// </summary>
		public bool IsAnonymous
		{
			get { return true; }
		}

		/// <summary>
		/// Gets whether the type is a nested type.
		/// </summary>
		public bool IsNested
		{
			// Always false, because DeclaringType is always null.
			get { return this.DeclaringType != null; }
		}

		/// <summary>
		/// Gets whether the type is a type definition.
		/// </summary>
		public override bool IsTypeDefinition
		{
			get { return true; }
		}

		/// <summary>
		/// Gets a collection of members.
		/// </summary>
		public ITypeMemberDefinitionCollection Members
		{
			get { return (this.MemberStore != null) ? this.MemberStore : TypeMemberCollection.Empty; }
		}

		/// <summary>
		/// Gets the type's name.
		/// </summary>
		public override string Name
		{
			get { return Resources2.ResourceStrings.GetStringAt(19635); }
		}
		
		/// <summary>
		/// Gets the namespace name that contains the type.
		/// </summary>
		public string Namespace
		{
			get { return null; }
		}
		
		/// <summary>
		/// Gets the namespace declaration that contains the type.
		/// </summary>
		public INamespaceDeclaration NamespaceDeclaration
		{
			get { return null; }
		}

		/// <summary>
		/// Gets a collection of nested types.
		/// </summary>
		public ITypeDefinitionCollection NestedTypes
		{
			get { return TypeDefinitionCollection.Empty; }
		}

		/// <summary>
		/// Gets a reference to the type's qualified name.
		/// </summary>
		public override IQualifiedName QualifiedName
		{
			// Built as a single global name with no namespace and no type arguments. A new
			// instance is created on every call.
			get
			{
				var namespaceName = null as string;
				var isGlobal = true;
				var names = new ISimpleName[]
					{
						new SimpleName(this.Name, new IQualifiedName[0])
					};
				return new QualifiedName(namespaceName, isGlobal, names);
			}
		}

		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <returns>A <see cref="String"/> that represents this instance.</returns>
		public override string ToString()
		{
			return Resources2.ResourceStrings.GetStringAt(19656);
		}
		
		/// <summary>
		/// Gets a collection of type parameters.
		/// </summary>
		public ITypeParameterCollection TypeParameters
		{
			get { return TypeParameterCollection.Empty; }
		}
	}
}
