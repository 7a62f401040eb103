using System;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;

namespace ReflectionModel
{
	internal abstract class TypeReferenceBase : ITypeReference
	{
		[Flags]
		internal enum TypeFlags
		{
			None = 0,
			ClassFlag = 0x00000001,
			DelegateFlag = 0x00000002,
			EnumerationFlag = 0x00000004,
			InterfaceFlag = 0x00000008,
			StructureFlag = 0x00000010,
			/// <summary>
			/// Covers the five kind bits. Kind only recognises exactly one of them: a value such as
			/// 0x03 (class plus delegate) gives Unknown.
			/// </summary>
			KindMask = 0x0000001F,
			AccessInternal = 0x00000020,
			AccessPrivate = 0x00000040,
			AccessFamily = 0x00000080,
			/// <summary>
			/// This is not a bit of its own. It is AccessPrivate plus AccessFamily (0x40 | 0x80),
			/// so setting both of those reads back as FamilyOrAssembly.
			/// </summary>
			AccessFamilyOrAssembly = 0x000000C0,
			AccessPublic = 0x00000400,
			/// <summary>
			/// Union of every access bit (0x400 | 0x80 | 0x40 | 0x20). Changing an access value
			/// means updating this mask as well.
			/// </summary>
			AccessMask = 0x000004E0,
			Abstract = 0x00001000,
			Advanced = 0x00002000,
			Extension = 0x00004000,
			Generic = 0x00008000,
			GenericDefinition = 0x00010000,
			Hidden = 0x00020000,
			Obsolete = 0x00040000,
			Sealed = 0x00080000,
			StandardModule = 0x00100000,
			AttributeTargetsMethod = 0x00200000,
			AttributeTargetsProperty = 0x00400000,
			HasFixedAttribute = 0x00800000,
		}
		
		/// <summary>
		/// Set by derived constructors. For example, Sealed | AccessPublic | ClassFlag is 0x80401,
		/// which gives access 0x400 (Public) and kind 0x1 (Class).
		/// </summary>
		internal TypeFlags Attributes;
		
		protected TypeReferenceBase()
		{
		}
		
		/// <summary>
		/// Gets the type's name.
		/// </summary>
		public abstract string Name { get; }
		
		/// <summary>
		/// Gets a reference to the type's qualified name.
		/// </summary>
		public abstract IQualifiedName QualifiedName { get; }
		
		/// <summary>
		/// Gets the type's member access.
		/// </summary>
		public TypeAccess Access
		{
			// Private is the fallback. No access bits, AccessPrivate alone, or any combination not
			// listed here all read as Private.
			get
			{
				// Only the access bits are compared, so modifier and kind bits cannot disturb the
				// match.
				var access = this.Attributes & TypeFlags.AccessMask;
				switch (access)
				{
					case TypeFlags.AccessInternal: 
						return TypeAccess.Assembly;
					case TypeFlags.AccessFamily: 
						return TypeAccess.Family;
					case TypeFlags.AccessFamilyOrAssembly: 
						return TypeAccess.FamilyOrAssembly;
					case TypeFlags.AccessPublic: 
						return TypeAccess.Public;
				}
				return TypeAccess.Private;
			}
		}
		
		/// <summary>
		/// Gets the number of dimensions the array has.
		/// </summary>
		public virtual int ArrayRank
		{
			get { return 0; }
		}
		
		/// <summary>
		/// Gets the assembly name that contains the type.
		/// </summary>
		public virtual IAssemblyName AssemblyName
		{
			get { return null; }
		}
		
		/// <summary>
		/// Gets the type contained in the collection or array.
		/// </summary>
		public virtual ITypeDefinition ElementType
		{
			get { return null; }
		}
		
		/// <summary>
		/// Gets whether the type is abstract, which applies to classes.
		/// </summary>
		public bool IsAbstract
		{
			get { return ((this.Attributes & TypeFlags.Abstract) == TypeFlags.Abstract); }
		}
		
		/// <summary>
		/// Gets whether the type is an advanced member.
		/// </summary>
		public bool IsAdvanced
		{
			get { return ((this.Attributes & TypeFlags.Advanced) == TypeFlags.Advanced); }
		}
		
		/// <summary>
		/// Gets whether the type is an array or collection.
		/// </summary>
		public virtual bool IsArray
		{
			get { return false; }
		}
		
		/// <summary>
		/// Gets whether the type is a by-reference type.
		/// </summary>
		public virtual bool IsByReference
		{
			get { return false; }
		}
		
		/// <summary>
		/// Gets whether the type is an extension type.
		/// </summary>
		public bool IsExtension
		{
			get { return ((this.Attributes & TypeFlags.Extension) == TypeFlags.Extension); }
		}
		
		/// <summary>
		/// Gets whether the type is a generic type.
		/// </summary>
		public bool IsGenericType
		{
			get { return ((this.Attributes & TypeFlags.Generic) == TypeFlags.Generic); }
		}
		
		/// <summary>
		/// Gets whether the type is a generic type definition.
		/// </summary>
		public bool IsGenericTypeDefinition
		{
			get { return ((this.Attributes & TypeFlags.GenericDefinition) == TypeFlags.GenericDefinition); }
		}
		
		/// <summary>
		/// Gets whether the type is hidden.
		/// </summary>
		public bool IsHidden
		{
			get { return ((this.Attributes & TypeFlags.Hidden) == TypeFlags.Hidden); }
		}
		
		/// <summary>
		/// Gets whether the type is obsolete.
		/// </summary>
		public bool IsObsolete
		{
			get { return ((this.Attributes & TypeFlags.Obsolete) == TypeFlags.Obsolete); }
		}
		
		/// <summary>
		/// Gets whether the type is a pointer type.
		/// </summary>
		public virtual bool IsPointer
		{
			get { return false; }
		}
		
		/// <summary>
		/// Gets whether the type is sealed, which applies to classes.
		/// </summary>
		public bool IsSealed
		{
			get { return ((this.Attributes & TypeFlags.Sealed) == TypeFlags.Sealed); }
		}
		
		/// <summary>
		/// Gets whether the class is a standard module class.
		/// </summary>
		public bool IsStandardModule
		{
			get { return ((this.Attributes & TypeFlags.StandardModule) == TypeFlags.StandardModule); }
		}
		
		/// <summary>
		/// Gets whether the type is a type definition.
		/// </summary>
		public virtual bool IsTypeDefinition
		{
			get { return false; }
		}
		
		/// <summary>
		/// Gets whether the type is a type parameter.
		/// </summary>
		public virtual bool IsTypeParameter
		{
			get { return false; }
		}
		
		/// <summary>
		/// Gets the kind of type.
		/// </summary>
		public TypeDefinitionKind Kind
		{
			// Only the kind bits are compared. Zero or more than one kind bit gives Unknown.
			get
			{
				switch (this.Attributes & TypeFlags.KindMask)
				{
					case TypeFlags.ClassFlag: 
						return TypeDefinitionKind.Class;
					case TypeFlags.DelegateFlag: 
						return TypeDefinitionKind.Delegate;
					case TypeFlags.EnumerationFlag: 
						return TypeDefinitionKind.Enumeration;
					case TypeFlags.InterfaceFlag: 
						return TypeDefinitionKind.Interface;
					case TypeFlags.StructureFlag: 
						return TypeDefinitionKind.Structure;
				}
				return TypeDefinitionKind.Unknown;
			}
		}
		
		/// <summary>
		/// Gets a collection of type arguments.
		/// </summary>
		public virtual ITypeReferenceCollection TypeArguments
		{
			get { return TypeReferenceCache.EmptyCollection; }
		}
	}
}
