using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.VisualStudio.TextTemplating.VSHost;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation {

	/// <summary>Serializes an <see cref="IBinaryAssembly"/> object to or from a binary stream.</summary>
	public class BinaryAssemblySerializer {

		// The file signature
		private const string fileSignature1 = "Quanenia Software .NET Languages Add-on Reflection Data";

		// The file format version
		private const int fileSignature2 = 1019;

		#region Private Methods

		/// <summary>Adds the specified child namespaces' types recursively to the collection.</summary>
		/// <param name="list">The collection of type definitions to which to add types.</param>
		/// <param name="namespace">The namespace of types to add.</param>
		private static void AddChildTypesRecursive(List<ITypeDefinition> list, INamespaceDefinition @namespace) {

			// A null namespace is ignored. Types are added before child namespaces, which fixes
			// the definition order and so the indexes in the file.
			if (@namespace != null) {
				// Add namespace types first
				var types = @namespace.Types;
				if (types != null) {
					foreach (ITypeDefinition type in types)
						AddChildTypesRecursive(list, type);
				}

				// Add child namespaces next
				var children = @namespace.Children;
				if (children != null) {
					foreach (INamespaceDefinition child in children)
						AddChildTypesRecursive(list, child);
				}

			}
		}

		/// <summary>Adds the specified child types recursively to the collection.</summary>
		/// <param name="list">The collection of type definitions to which to add types.</param>
		/// <param name="type">The parent type.</param>
		private static void AddChildTypesRecursive(List<ITypeDefinition> list, ITypeDefinition type) {

			// Each type is added before its nested types, giving a depth-first order.
			if (type != null) {
				list.Add(type);

				var nestedTypes = type.NestedTypes;
				if (nestedTypes != null) {
					foreach (var nestedType in nestedTypes)
						AddChildTypesRecursive(list, nestedType);
				}
			}

		}

		/// <summary>Deserializes a constructor from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="name">The constructor name.</param>
		/// <param name="flags">The flags that specify member characteristics.</param>
		/// <returns>The deserialized constructor.</returns>
		private static ITypeMemberDefinition ReadConstructor(BinaryReader reader, ReferenceTable resolver, string name, TypeMemberDefinitionBase.TypeMemberFlags flags) {

			ConstructorDefinition result;
			result = new ConstructorDefinition() { MemberName = name, MemberFlags = flags };
			result.ParameterList = ReadParameters(reader, resolver, result);

			return result;
		}

		/// <summary>Deserializes an event from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="name">The event name.</param>
		/// <param name="flags">The flags that specify member characteristics.</param>
		/// <returns>The deserialized event.</returns>
		private static ITypeMemberDefinition ReadEvent(BinaryReader reader, ReferenceTable resolver, string name, TypeMemberDefinitionBase.TypeMemberFlags flags) {

			ReflectionModel.SimpleReturnMember result;
			result = new ReflectionModel.SimpleReturnMember() { MemberName = name, MemberFlags = flags };
			result.returnType = resolver.GetReference(reader.ReadInt32());

			return result;
		}

		/// <summary>Deserializes a field from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="name">The field name.</param>
		/// <param name="flags">The flags that specify member characteristics.</param>
		/// <returns>The deserialized field.</returns>
		private static ITypeMemberDefinition ReadField(BinaryReader reader, ReferenceTable resolver, string name, TypeMemberDefinitionBase.TypeMemberFlags flags) {

			ReflectionModel.SimpleReturnTypeMember result;
			result = new ReflectionModel.SimpleReturnTypeMember() { MemberName = name, MemberFlags = flags };
			result.returnType = resolver.GetReference(reader.ReadInt32());

			return result;
		}

		/// <summary>Deserializes a method from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="name">The method name.</param>
		/// <param name="flags">The flags that specify member characteristics.</param>
		/// <returns>The deserialized method.</returns>
		private static ITypeMemberDefinition ReadMethod(BinaryReader reader, ReferenceTable resolver, string name, TypeMemberDefinitionBase.TypeMemberFlags flags) {

			var typeParameters = ReadTypeParameters(reader, resolver);
			ReflectionModel.MethodMember result;
			// A generic method object is created only when type parameters were read. Each
			// parameter is pointed back at the method so it knows its declaring member.
			if ((typeParameters != null) && (typeParameters.Count > 0)) {
				var result2 = new ReflectionModel.GenericMethodMember() { MemberName = name, MemberFlags = flags };
				result2.typeParameters = typeParameters;
				result = result2;
				foreach (ReflectionModel.GenericParameterDefinition typeParameter in typeParameters)
					typeParameter.declaringMember = result;
			}
			else
				result = new ReflectionModel.MethodMember() { MemberName = name, MemberFlags = flags };

			// The read order is type parameters, parameters and then return type, matching
			// WriteMethod.
			result.parameters = ReadParameters(reader, resolver, result);
			result.returnType = resolver.GetReference(reader.ReadInt32());

			return result;
		}

		/// <summary>Deserializes an operator from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="name">The operator name.</param>
		/// <param name="flags">The flags that specify member characteristics.</param>
		/// <returns>The deserialized operator.</returns>
		private static ITypeMemberDefinition ReadOperator(BinaryReader reader, ReferenceTable resolver, string name, TypeMemberDefinitionBase.TypeMemberFlags flags) {

			ReflectionModel.ReflectionNode result;
			result = new ReflectionModel.ReflectionNode() { MemberName = name, MemberFlags = flags };
			result.parameters = ReadParameters(reader, resolver, result);
			result.returnType = resolver.GetReference(reader.ReadInt32());

			return result;
		}

		/// <summary>Deserializes a parameter from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="member">The member to which the parameter is attached.</param>
		/// <returns>The deserialized parameter.</returns>
		private static IParameterDefinition ReadParameter(BinaryReader reader, ReferenceTable resolver, ITypeMemberDefinition member) {

			var result = new ReflectionModel.ParameterDefinition();
			result.declaringMember = member;
			// The field order is name, modifiers and then type index, matching WriteParameter.
			result.parameterName = resolver.GetString(reader.ReadString());
			result.modifiers = (ReflectionModel.ParameterDefinition.ParameterModifiers2)reader.ReadInt32();
			result.parameterType = resolver.GetReference(reader.ReadInt32());

			return result;
		}

		/// <summary>Deserializes a property from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="name">The property name.</param>
		/// <param name="flags">The flags that specify member characteristics.</param>
		/// <returns>The deserialized property.</returns>
		private static ITypeMemberDefinition ReadProperty(BinaryReader reader, ReferenceTable resolver, string name, TypeMemberDefinitionBase.TypeMemberFlags flags) {

			ReflectionModel.MethodSignatureDefinition result;
			result = new ReflectionModel.MethodSignatureDefinition() { MemberName = name, MemberFlags = flags };
			result.parameters = ReadParameters(reader, resolver, result);
			result.returnType = resolver.GetReference(reader.ReadInt32());

			return result;
		}

		/// <summary>Deserializes member parameters from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="member">The member to which the parameters are attached.</param>
		/// <returns>The deserialized parameters, or <c>null</c> if there are none.</returns>
		private static ReflectionModel.ParameterCollection ReadParameters(BinaryReader reader, ReferenceTable resolver, ITypeMemberDefinition member) {

			var count = reader.ReadInt32();
			ReflectionModel.ParameterCollection result = null;
			// A count of zero or less yields null rather than an empty collection. Callers and the
			// writer both treat null as zero.
			if ((count > 0)) {
				result = new ReflectionModel.ParameterCollection();
				while ((count-- > 0)) {
					var parameter = ReadParameter(reader, resolver, member);
					if (parameter != null)
						result.Add(parameter);
				}

				// The collection is sealed after filling so consumers cannot modify the shared
				// cached model.
				result.IsReadOnlyCore = true;
			}

			return result;
		}

		/// <summary>Deserializes a qualified name from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <returns>The deserialized qualified name.</returns>
		private static IQualifiedName ReadQualifiedName(BinaryReader reader, ReferenceTable resolver) {

			var isGlobal = reader.ReadBoolean();
			var alias = resolver.GetString(reader.ReadString());
			// An empty alias stands for none, since WriteQualifiedName writes an empty string for
			// a null alias.
			if (String.IsNullOrEmpty(alias))
				alias = null;

			var pointerLevel = reader.ReadInt32();

			var count = reader.ReadInt32();
			List<int> arraySpecs = null;
			if ((count > 0)) {
				arraySpecs = new List<int>();
				while ((count-- > 0))
					arraySpecs.Add(reader.ReadInt32());
			}

			count = reader.ReadInt32();
			var names = new List<ISimpleName>();
			while ((count-- > 0)) {
				var sname = ReadSimpleName(reader, resolver);
				if (sname != null)
					names.Add(sname);
			}

			// Array specifiers stay null when there are none, and the finished name is interned so
			// identical names share one instance.
			return resolver.InternQualifiedName(new QualifiedName(alias, isGlobal, (arraySpecs != null ? arraySpecs.ToArray() : null), pointerLevel, names.ToArray()));
		}

		/// <summary>Reads the names of the related assemblies from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <returns>The related assembly names.</returns>
		private static IList<IAssemblyName> ReadRelatedAssemblies(BinaryReader reader) {

			var result = new List<IAssemblyName>();

			var count = reader.ReadInt32();
			while ((count-- > 0)) {
				var name = reader.ReadString();
				// Empty names are skipped because WriteRelatedAssemblies writes an empty string
				// for a missing reference while still counting it. The result can therefore hold
				// fewer names than the stored count.
				if (!String.IsNullOrEmpty(name))
					result.Add(AssemblyName.ParseFullName(name));
			}

			return result;
		}

		/// <summary>Deserializes a simple name from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <returns>The deserialized simple name.</returns>
		private static ISimpleName ReadSimpleName(BinaryReader reader, ReferenceTable resolver) {

			var text = resolver.GetString(reader.ReadString());
			var count = reader.ReadInt32();
			List<IQualifiedName> list = null;
			if ((count > 0)) {
				list = new List<IQualifiedName>();
				while ((count-- > 0)) {
					var qname = ReadQualifiedName(reader, resolver);
					if (qname != null)
						list.Add(qname);
				}
			}

			return resolver.InternSimpleName(new SimpleName(text, (list != null ? list.ToArray() : null)));
		}

		/// <summary>Deserializes a type definition from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="type">The type definition to fill.</param>
		private static void ReadTypeDefinition(BinaryReader reader, ReferenceTable resolver, ReflectionModel.ReflectedType type) {

			type.NamespaceName = resolver.GetString(reader.ReadString());
			// An empty namespace is read back as null, the inverse of WriteType mapping a null
			// namespace to an empty string.
			if (type.NamespaceName == String.Empty)
				type.NamespaceName = null;

			type.TypeName = resolver.GetString(reader.ReadString());
			type.Attributes = (ReflectionModel.TypeReferenceBase.TypeFlags)reader.ReadInt32();
			type.QualifiedTypeName = ReadQualifiedName(reader, resolver);

			// Type parameters are read before the generic check so the stream advances even for a
			// non-generic ReflectedType. In that case they are read and their owner set, but they
			// are not attached to the type.
			var typeParameters = ReadTypeParameters(reader, resolver);
			if (typeParameters != null) {
				foreach (ReflectionModel.GenericParameterDefinition typeParameter in typeParameters)
					typeParameter.declaringType = type;
			}

			var genericType = type as ReflectionModel.GenericReflectedType;
			if (genericType != null)
				genericType.TypeParameterList = typeParameters;

			type.BaseTypeList = ReadTypeReferences(reader, resolver);

			// The read order is name, flags, qualified name, type parameters, base types, members
			// and nested types, which mirrors WriteType exactly.
			type.MemberList = ReadTypeMembers(reader, resolver);
			if (type.MemberList != null) {
				foreach (TypeMemberDefinitionBase member in type.MemberList)
					member.OwningType = type;
			}

			// Nested types are only indexes. Their bodies are separate table entries, created in
			// the first pass, so linking them here works whatever their order.
			type.NestedTypeList = ReadNestedTypes(reader, resolver);
			if (type.NestedTypeList != null) {
				foreach (ReflectionModel.ReflectedType nestedType in type.NestedTypeList)
					nestedType.DeclaringTypeRef = type;
			}
		}

		/// <summary>Deserializes a list of nested types from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <returns>The deserialized types, or <c>null</c> if there are none.</returns>
		private static ReflectionModel.TypeDefinitionCollection ReadNestedTypes(BinaryReader reader, ReferenceTable resolver) {

			var count = reader.ReadInt32();
			ReflectionModel.TypeDefinitionCollection result = null;
			if ((count > 0)) {
				result = new ReflectionModel.TypeDefinitionCollection();
				while ((count-- > 0)) {
					var type = resolver.GetReference(reader.ReadInt32()) as ReflectionModel.ReflectedType;
					if (type != null)
						result.Add(type);
				}

				result.IsReadOnlyCore = true;
			}

			return result;
		}

		/// <summary>Deserializes a type member from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <returns>The deserialized type member, or <c>null</c> if its kind is unknown.</returns>
		private static ITypeMemberDefinition ReadTypeMember(BinaryReader reader, ReferenceTable resolver) {

			// The kind, name and flags are read before the switch because WriteTypeMember always
			// writes them. An unknown kind returns null without reading a body, so any bytes
			// written for it would desynchronize the stream.
			var kind = (TypeMemberDefinitionKind)reader.ReadInt32();
			var name = resolver.GetString(reader.ReadString());
			var flags = (TypeMemberDefinitionBase.TypeMemberFlags)reader.ReadInt32();

			switch (kind) {
				case TypeMemberDefinitionKind.Constructor:
					return ReadConstructor(reader, resolver, name, flags);
				case TypeMemberDefinitionKind.Event:
					return ReadEvent(reader, resolver, name, flags);
				case TypeMemberDefinitionKind.Field:
					return ReadField(reader, resolver, name, flags);
				case TypeMemberDefinitionKind.Method:
					return ReadMethod(reader, resolver, name, flags);
				case TypeMemberDefinitionKind.Operator:
					return ReadOperator(reader, resolver, name, flags);
				case TypeMemberDefinitionKind.Property:
					return ReadProperty(reader, resolver, name, flags);
				default:
					return null;
			}
		}

		/// <summary>Deserializes a list of type members from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <returns>The deserialized members, or <c>null</c> if there are none.</returns>
		private static ReflectionModel.TypeMemberCollection ReadTypeMembers(BinaryReader reader, ReferenceTable resolver) {

			var count = reader.ReadInt32();
			ReflectionModel.TypeMemberCollection result = null;
			if ((count > 0)) {
				result = new ReflectionModel.TypeMemberCollection();
				while ((count-- > 0)) {
					var member = ReadTypeMember(reader, resolver);
					if (member != null)
						result.Add(member);
				}

				result.IsReadOnlyCore = true;
			}

			return result;
		}

		/// <summary>Deserializes a type parameter from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="typeParameter">The type parameter to fill.</param>
		private static void ReadTypeParameter(BinaryReader reader, ReferenceTable resolver, ReflectionModel.GenericParameterDefinition typeParameter) {

			typeParameter.name = resolver.GetString(reader.ReadString());
			typeParameter.typeParameterPosition = reader.ReadInt32();
			typeParameter.constraintAttributes = (GenericParameterAttributes)reader.ReadInt32();
			typeParameter.cachedBaseTypes = ReadTypeReferences(reader, resolver);
		}

		/// <summary>Deserializes a list of type parameters from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <returns>The deserialized type parameters, or <c>null</c> if there are none.</returns>
		private static ReflectionModel.TypeParameterCollection ReadTypeParameters(BinaryReader reader, ReferenceTable resolver) {

			var count = reader.ReadInt32();
			ReflectionModel.TypeParameterCollection result = null;
			if ((count > 0)) {
				result = new ReflectionModel.TypeParameterCollection();
				while ((count-- > 0)) {
					var typeParameter = resolver.GetReference(reader.ReadInt32()) as ReflectionModel.GenericParameterDefinition;
					if (typeParameter != null)
						result.Add(typeParameter);
				}

				result.IsReadOnlyCore = true;
			}

			return result;
		}

		/// <summary>Deserializes a type reference from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="reference">The type reference to fill.</param>
		private static void ReadTypeReference(BinaryReader reader, ReferenceTable resolver, ReflectionModel.TypeReference reference) {

			// An empty string means no assembly, since WriteTypeReference writes an empty string
			// for null.
			var assemblyName = resolver.GetString(reader.ReadString());
			if (!String.IsNullOrEmpty(assemblyName))
				reference.assemblyName = resolver.GetAssemblyName(assemblyName);

			reference.qualifiedName = ReadQualifiedName(reader, resolver);
			// The generic flag is not stored for plain references. It is derived from whether the
			// last identifier has type arguments. For example, List<int> is flagged, while a
			// nested type of List<int> is not.
			if ((reference.qualifiedName != null) && (reference.qualifiedName.HasIdentifiers)) {
				var identifiers = reference.qualifiedName.Identifiers;
				if (identifiers != null) {
					var lastName = identifiers.LastOrDefault();
					if ((lastName != null) && (lastName.HasTypeArguments) && (lastName.TypeArguments != null) && (lastName.TypeArguments.Count > 0))
						reference.Attributes |= ReflectionModel.TypeReferenceBase.TypeFlags.Generic;
				}
			}
		}

		/// <summary>Deserializes a list of type references from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <returns>The deserialized type references, or <c>null</c> if there are none.</returns>
		private static ReflectionModel.TypeReferenceCache ReadTypeReferences(BinaryReader reader, ReferenceTable resolver) {

			var count = reader.ReadInt32();
			ReflectionModel.TypeReferenceCache result = null;
			if ((count > 0)) {
				result = new ReflectionModel.TypeReferenceCache();
				while ((count-- > 0)) {
					var reference = resolver.GetReference(reader.ReadInt32());
					if (reference != null)
						result.Add(reference);
				}

				result.IsReadOnlyCore = true;
			}

			return result;
		}

		/// <summary>Deserializes all type references and definitions from the specified stream.</summary>
		/// <param name="reader">A <see cref="BinaryReader"/>.</param>
		/// <param name="assemblyName">The name of the assembly that owns the type definitions.</param>
		/// <returns>The deserialized type definitions.</returns>
		private static IList<ITypeDefinition> ReadTypes(BinaryReader reader, IAssemblyName assemblyName) {

			var count = reader.ReadInt32();
			var result = new List<ITypeDefinition>();
			var resolver = new ReferenceTable();

			// Create the reference entries
			while ((count-- > 0)) {
				var kind = (ReferenceKind)reader.ReadByte();
				var entry = resolver.CreateEntry(kind);
				switch (kind) {
					case ReferenceKind.Definition:
					case ReferenceKind.GenericDefinition:
						// The result holds only definitions, in index order. Plain references and
						// type parameters stay reachable only through the table.
						var type = (ReflectionModel.ReflectedType)entry.Type;
						type.AssemblyNameRef = assemblyName;
						result.Add(type);
						break;
				}
			}

			// Fill the reference entries
			for (int index = 0; index < resolver.Types.Count; index++) {
				var entry = resolver.Types[index];
				switch (entry.Kind) {
					case ReferenceKind.Definition:
					case ReferenceKind.GenericDefinition:
						ReadTypeDefinition(reader, resolver, (ReflectionModel.ReflectedType)entry.Type);
						break;
					case ReferenceKind.TypeParameter:
						ReadTypeParameter(reader, resolver, (ReflectionModel.GenericParameterDefinition)entry.Type);
						break;
					default:
						ReadTypeReference(reader, resolver, (ReflectionModel.TypeReference)entry.Type);
						break;
				}
			}

			return result;
		}

		/// <summary>Registers all types referenced by the specified type definition.</summary>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="type">The type definition.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void RegisterReferencedTypes(ReferenceTable resolver, ITypeDefinition type) {

			// Every type this definition can point at must be registered here. Anything reachable
			// in WriteType and missed here gets added mid-write, and the count written earlier
			// becomes wrong.
			var baseTypes = type.BaseTypes;
			if (baseTypes != null) {
				foreach (var baseType in baseTypes) {
					if (baseType != null)
						resolver.FindReferenceEntry(baseType);
				}
			}

			var declaringType = type.DeclaringType;
			if (declaringType != null)
				resolver.FindReferenceEntry(declaringType);

			var elementType = type.ElementType;
			if (elementType != null)
				resolver.FindReferenceEntry(elementType);

			var members = type.Members;
			if (members != null) {
				foreach (var member in members) {
					if (member != null) {
						var parameters = member.Parameters;
						if (parameters != null) {
							foreach (var parameter in parameters) {
								if (parameter != null) {
									var parameterType = parameter.Type;
									if (parameterType != null)
										resolver.FindReferenceEntry(parameterType);
								}
							}
						}

						var returnType = member.ReturnType;
						if (returnType != null)
							resolver.FindReferenceEntry(returnType);

						var memberTypeParameters = member.TypeParameters;
						if (memberTypeParameters != null) {
							foreach (var typeParameter in memberTypeParameters) {
								if (typeParameter != null) {
									resolver.FindReferenceEntry(typeParameter);
									// Type parameter constraints are reached through recursion,
									// because WriteTypeParameter writes indexes for their base
									// types.
									RegisterReferencedTypes(resolver, typeParameter);
								}
							}
						}
					}
				}
			}

			var typeArguments = type.TypeArguments;
			if (typeArguments != null) {
				foreach (var typeArgument in typeArguments) {
					if (typeArgument != null)
						resolver.FindReferenceEntry(typeArgument);
				}
			}

			var typeParameters = type.TypeParameters;
			if (typeParameters != null) {
				foreach (var typeParameter in typeParameters) {
					if (typeParameter != null) {
						resolver.FindReferenceEntry(typeParameter);
						RegisterReferencedTypes(resolver, typeParameter);
					}
				}
			}
		}

		/// <summary>Serializes the specified constructor to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="member">The constructor to serialize.</param>
		private static void WriteConstructor(BinaryWriter writer, ReferenceTable resolver, ITypeMemberDefinition member) {
			WriteParameters(writer, resolver, member.Parameters);
		}

		/// <summary>Serializes the specified event to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="member">The event to serialize.</param>
		private static void WriteEvent(BinaryWriter writer, ReferenceTable resolver, ITypeMemberDefinition member) {
			// Events and fields write only a type index, with -1 when the type is null. This
			// matches ReadEvent and ReadField reading a single int.
			var type = member.ReturnType;
			if (type != null)
				writer.Write(resolver.FindReferenceEntry(type).ReferenceIndex);
			else
				writer.Write((int)-1);
		}

		/// <summary>Serializes the specified field to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="member">The field to serialize.</param>
		private static void WriteField(BinaryWriter writer, ReferenceTable resolver, ITypeMemberDefinition member) {
			var type = member.ReturnType;
			if (type != null)
				writer.Write(resolver.FindReferenceEntry(type).ReferenceIndex);
			else
				writer.Write((int)-1);
		}

		/// <summary>Serializes the specified method to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="member">The method to serialize.</param>
		private static void WriteMethod(BinaryWriter writer, ReferenceTable resolver, ITypeMemberDefinition member) {
			WriteTypeParameters(writer, resolver, member.TypeParameters);

			WriteParameters(writer, resolver, member.Parameters);

			var type = member.ReturnType;
			if (type != null)
				writer.Write(resolver.FindReferenceEntry(type).ReferenceIndex);
			else
				writer.Write((int)-1);
		}

		/// <summary>Serializes the specified operator to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="member">The operator to serialize.</param>
		private static void WriteOperator(BinaryWriter writer, ReferenceTable resolver, ITypeMemberDefinition member) {
			WriteParameters(writer, resolver, member.Parameters);

			var type = member.ReturnType;
			if (type != null)
				writer.Write(resolver.FindReferenceEntry(type).ReferenceIndex);
			else
				writer.Write((int)-1);
		}

		/// <summary>Serializes the specified parameter to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="parameter">The parameter to serialize.</param>
		private static void WriteParameter(BinaryWriter writer, ReferenceTable resolver, IParameterDefinition parameter) {

			// A null name is written as an empty string, like the other names in the file.
			writer.Write(parameter.Name ?? String.Empty);

			var parameterFlags = (ReflectionModel.ParameterDefinition.ParameterModifiers2) 0;
			if (parameter.IsByReference)
				parameterFlags |= ReflectionModel.ParameterDefinition.ParameterModifiers2.ByReference;
			if (parameter.IsExtension)
				parameterFlags |= ReflectionModel.ParameterDefinition.ParameterModifiers2.Extension;
			if (parameter.IsOptional)
				parameterFlags |= ReflectionModel.ParameterDefinition.ParameterModifiers2.Optional;
			if (parameter.IsOutput)
				parameterFlags |= ReflectionModel.ParameterDefinition.ParameterModifiers2.Output;
			if (parameter.IsParameterArray)
				parameterFlags |= ReflectionModel.ParameterDefinition.ParameterModifiers2.ParameterArray;

			writer.Write((int) parameterFlags);

			var type = parameter.Type;
			if (type != null)
				writer.Write(resolver.FindReferenceEntry(type).ReferenceIndex);
			else
				writer.Write((int)-1);
		}

		/// <summary>Serializes the specified parameters to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="parameters">The parameters to serialize.</param>
		private static void WriteParameters(BinaryWriter writer, ReferenceTable resolver, IList<IParameterDefinition> parameters) {
			// A null list is written as a count of zero, and the reader gives back null for it.
			if (parameters != null) {
				writer.Write(parameters.Count);
				foreach (var parameter in parameters)
					WriteParameter(writer, resolver, parameter);
			}
			else
				writer.Write(0);
		}

		/// <summary>Serializes the specified property to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="member">The property to serialize.</param>
		private static void WriteProperty(BinaryWriter writer, ReferenceTable resolver, ITypeMemberDefinition member) {
			WriteParameters(writer, resolver, member.Parameters);

			var type = member.ReturnType;
			if (type != null)
				writer.Write(resolver.FindReferenceEntry(type).ReferenceIndex);
			else
				writer.Write((int)-1);
		}

		/// <summary>Serializes the specified qualified name to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="qname">The qualified name to serialize.</param>
		private static void WriteQualifiedName(BinaryWriter writer, IQualifiedName qname) {
			String alias;

			writer.Write(qname.IsGlobal);

			alias = qname.Alias;
			if (alias == null)
				alias = String.Empty;
			writer.Write(alias);

			writer.Write(qname.PointerLevel);

			var arraySpecs = qname.ArrayRankSpecifiers;
			if (arraySpecs != null) {
				writer.Write(arraySpecs.Count);
				foreach (var spec in arraySpecs)
					writer.Write(spec);
			}
			else
				writer.Write(0);

			var names = qname.Identifiers;
			if (names != null) {
				writer.Write(names.Count);
				foreach (var name in names)
					WriteSimpleName(writer, name);
			}
			else
				writer.Write(0);

		}

		/// <summary>Serializes all type references and definitions of the specified assembly to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="assembly">The assembly whose types to serialize.</param>
		private static void WriteReferences(BinaryWriter writer, IBinaryAssembly assembly) {
			var types = new List<ITypeDefinition>();
			AddChildTypesRecursive(types, assembly.GlobalNamespace);

			var resolver = new ReferenceTable();
			// Definitions are added first, in namespace order, so their indexes match the order
			// ReadTypes collects them in.
			foreach (var type in types)
				resolver.AddReference(type);
			// All reachable references are registered before the count is written. Entries added
			// here are appended after the definitions, so the definitions keep indexes 0 to n-1.
			foreach (var type in types)
				RegisterReferencedTypes(resolver, type);

			// The entry count and the kinds are written before any bodies, so the reader can
			// create every object up front. A body can then point by index at an entry that
			// appears later in the stream.
			writer.Write(resolver.Types.Count);
			foreach (var entry in resolver.Types)
				writer.Write((byte)entry.Kind);

			// Bodies are written in table order, and this loop must not add new entries. That is
			// why every reference reachable from a body has to be registered first by
			// RegisterReferencedTypes. Otherwise the count already written would be too small, and
			// the reader would misplace every body after the first new one.
			foreach (var entry in resolver.Types) {
				switch (entry.Kind) {
					case ReferenceKind.Definition:
					case ReferenceKind.GenericDefinition:
						WriteType(writer, resolver, (ITypeDefinition)entry.Type);
						break;
					case ReferenceKind.TypeParameter:
						WriteTypeParameter(writer, resolver, (ITypeParameter)entry.Type);
						break;
					default:
						WriteTypeReference(writer, entry.Type);
						break;
				}
			}
		}

		/// <summary>Serializes the names of the assemblies related to the specified assembly to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="assembly">The assembly whose related assemblies to serialize.</param>
		private static void WriteRelatedAssemblies(BinaryWriter writer, IBinaryAssembly assembly) {
			var list = assembly.AssemblyReferences;
			// The count includes null entries, which are written as empty strings so the count
			// stays accurate. The reader then drops them.
			if (list != null) {
				writer.Write(list.Count);
				foreach (var relatedAssembly in assembly.AssemblyReferences) {
					if ((relatedAssembly != null) && (relatedAssembly.AssemblyName != null))
						writer.Write(relatedAssembly.AssemblyName.FullName);
					else
						writer.Write(String.Empty);

				}
			}
			else
				writer.Write((int)0);

		}

		/// <summary>Serializes the specified simple name to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="sname">The simple name to serialize.</param>
		private static void WriteSimpleName(BinaryWriter writer, ISimpleName sname) {
			String text;

			text = sname.Text;
			if (text == null)
				text = String.Empty;
			writer.Write(text);

			var args = sname.TypeArguments;
			if (args != null) {
				writer.Write(args.Count);
				foreach (var qname in args)
					WriteQualifiedName(writer, qname);
			}
			else
				writer.Write(0);
		}

		/// <summary>Serializes the specified type definition to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="type">The type definition to serialize.</param>
		private static void WriteType(BinaryWriter writer, ReferenceTable resolver, ITypeDefinition type) {
			String v;
			TypeDefinitionKind kind;

			v = type.Namespace;
			if (v == null)
				v = string.Empty;
			writer.Write(v);

			// Only the simple form of the name is stored. The full form is kept in the qualified
			// name written below.
			writer.Write(ReflectionModel.AssemblyLoader.GetSimpleTypeName(type.Name));

			var flags = (ReflectionModel.TypeReferenceBase.TypeFlags) 0;


			kind = type.Kind;
			switch (kind) {
				case TypeDefinitionKind.Class: {
						flags |= ReflectionModel.TypeReferenceBase.TypeFlags.ClassFlag;
						break;
					}
				case TypeDefinitionKind.Delegate: {
						flags |= ReflectionModel.TypeReferenceBase.TypeFlags.DelegateFlag;
						break;
					}
				case TypeDefinitionKind.Enumeration: {
						flags |= ReflectionModel.TypeReferenceBase.TypeFlags.EnumerationFlag;
						break;
					}
				case TypeDefinitionKind.Interface: {
						flags |= ReflectionModel.TypeReferenceBase.TypeFlags.InterfaceFlag;
						break;
					}
				case TypeDefinitionKind.Structure: {
						flags |= ReflectionModel.TypeReferenceBase.TypeFlags.StructureFlag;
						break;
					}
			}
			switch (type.Access) {
				case TypeAccess.Private: {
						flags |= ReflectionModel.TypeReferenceBase.TypeFlags.AccessPrivate;
						break;
					}
				case TypeAccess.Assembly: {
						flags |= ReflectionModel.TypeReferenceBase.TypeFlags.AccessInternal;
						break;
					}
				case TypeAccess.Family: {
						flags |= ReflectionModel.TypeReferenceBase.TypeFlags.AccessFamily;
						break;
					}
				case TypeAccess.FamilyOrAssembly: {
						flags |= ReflectionModel.TypeReferenceBase.TypeFlags.AccessFamilyOrAssembly;
						break;
					}
				case TypeAccess.Public: {
						flags |= ReflectionModel.TypeReferenceBase.TypeFlags.AccessPublic;
						break;
					}
			}
			if (type.IsAbstract)
				flags |= ReflectionModel.TypeReferenceBase.TypeFlags.Abstract;
			if (type.IsAdvanced)
				flags |= ReflectionModel.TypeReferenceBase.TypeFlags.Advanced;
			if (type.IsExtension)
				flags |= ReflectionModel.TypeReferenceBase.TypeFlags.Extension;
			if (type.IsGenericType)
				flags |= ReflectionModel.TypeReferenceBase.TypeFlags.Generic;
			if (type.IsGenericTypeDefinition)
				flags |= ReflectionModel.TypeReferenceBase.TypeFlags.GenericDefinition;
			if (type.IsHidden)
				flags |= ReflectionModel.TypeReferenceBase.TypeFlags.Hidden;
			if (type.IsObsolete)
				flags |= ReflectionModel.TypeReferenceBase.TypeFlags.Obsolete;
			if (type.IsSealed)
				flags |= ReflectionModel.TypeReferenceBase.TypeFlags.Sealed;
			if (type.IsStandardModule)
				flags |= ReflectionModel.TypeReferenceBase.TypeFlags.StandardModule;
			writer.Write((int) flags);

			WriteQualifiedName(writer, type.QualifiedName);

			WriteTypeParameters(writer, resolver, type.TypeParameters);
			WriteTypes(writer, resolver, type.BaseTypes);

			var members = type.Members;
			if (members != null) {
				writer.Write(members.Count);
				foreach (var member in members)
					WriteTypeMember(writer, resolver, member);
			}
			else
				writer.Write(0);

			// Nested types are written as indexes only. Their bodies are written as their own
			// table entries.
			WriteTypes(writer, resolver, type.NestedTypes);

		}

		/// <summary>Serializes the specified type definition list.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="types">The type definitions to serialize.</param>
		private static void WriteTypes(BinaryWriter writer, ReferenceTable resolver, IList<ITypeDefinition> types) {

			if (types != null) {
				writer.Write(types.Count);

				foreach (var reference in types) {
					if (reference != null)
						writer.Write(resolver.FindReferenceEntry(reference).ReferenceIndex);
					else
						writer.Write((int)-1);
				}
			}
			else
				writer.Write(0);
		}

		/// <summary>Serializes the specified type member to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="member">The type member to serialize.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void WriteTypeMember(BinaryWriter writer, ReferenceTable resolver, ITypeMemberDefinition member) {
			String n;

			// This leading kind decides which Read method runs. An unknown kind still writes the
			// header but no body, which the reader expects.
			writer.Write((int) member.Kind);

			n = member.Name;
			if (n == null)
				n = String.Empty;
			writer.Write(n);

			var flags = (TypeMemberDefinitionBase.TypeMemberFlags) 0;


			switch (member.Kind) {
				case TypeMemberDefinitionKind.Constructor: {
						flags |= TypeMemberDefinitionBase.TypeMemberFlags.Constructor;
						break;
					}
				case TypeMemberDefinitionKind.Event: {
						flags |= TypeMemberDefinitionBase.TypeMemberFlags.Event;
						break;
					}
				case TypeMemberDefinitionKind.Field: {
						flags |= TypeMemberDefinitionBase.TypeMemberFlags.Field;
						break;
					}
				case TypeMemberDefinitionKind.Method: {
						flags |= TypeMemberDefinitionBase.TypeMemberFlags.Method;
						break;
					}
				case TypeMemberDefinitionKind.Operator: {
						flags |= TypeMemberDefinitionBase.TypeMemberFlags.Operator;
						break;
					}
				case TypeMemberDefinitionKind.Property: {
						flags |= TypeMemberDefinitionBase.TypeMemberFlags.Property;
						break;
					}
			}
			switch (member.Access) {
				case TypeMemberAccess.Private: {
						flags |= TypeMemberDefinitionBase.TypeMemberFlags.Private;
						break;
					}
				case TypeMemberAccess.Assembly: {
						flags |= TypeMemberDefinitionBase.TypeMemberFlags.Assembly;
						break;
					}
				case TypeMemberAccess.Family: {
						flags |= TypeMemberDefinitionBase.TypeMemberFlags.Family;
						break;
					}
				case TypeMemberAccess.FamilyOrAssembly: {
						flags |= TypeMemberDefinitionBase.TypeMemberFlags.FamilyOrAssembly;
						break;
					}
				case TypeMemberAccess.Public: {
						flags |= TypeMemberDefinitionBase.TypeMemberFlags.Public;
						break;
					}
			}

			if (member.IsAbstract)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.Abstract;
			if (member.IsAdvanced)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.Advanced;
			if (member.IsDefault)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.Default;
			if (member.IsExtension)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.Extension;
			if (member.IsFinal)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.Final;
			if (member.IsGenericMethod)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.GenericMethod;
			if (member.IsGenericMethodDefinition)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.GenericMethodDefinition;
			if (member.IsHidden)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.Hidden;
			if (member.IsLiteral)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.Literal;
			if (member.IsObsolete)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.Obsolete;
			if (member.IsReadOnly)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.ReadOnly;
			if (member.IsStatic)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.Static;
			if (member.IsVirtual)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.Virtual;
			if (member.IsWriteOnly)
				flags |= TypeMemberDefinitionBase.TypeMemberFlags.WriteOnly;
			writer.Write((int) flags);

			// The body layout for each kind must match the corresponding Read method, in field
			// order and count.
			var kind = member.Kind;
			switch (kind) {
				case TypeMemberDefinitionKind.Constructor: {
						WriteConstructor(writer, resolver, member);
						break;
					}
				case TypeMemberDefinitionKind.Event: {
						WriteEvent(writer, resolver, member);
						break;
					}
				case TypeMemberDefinitionKind.Field: {
						WriteField(writer, resolver, member);
						break;
					}
				case TypeMemberDefinitionKind.Method: {
						WriteMethod(writer, resolver, member);
						break;
					}
				case TypeMemberDefinitionKind.Operator: {
						WriteOperator(writer, resolver, member);
						break;
					}
				case TypeMemberDefinitionKind.Property: {
						WriteProperty(writer, resolver, member);
						break;
					}
			}
		}

		/// <summary>Serializes the specified type parameter to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="typeParameter">The type parameter to serialize.</param>
		private static void WriteTypeParameter(BinaryWriter writer, ReferenceTable resolver, ITypeParameter typeParameter) {
			String v;

			v = typeParameter.Name;
			if (v == null)
				v = string.Empty;
			writer.Write(v);

			// The position is stored so that generic arguments can be matched by slot.
			writer.Write((int)typeParameter.TypeParameterPosition);

			var attributes = (GenericParameterAttributes) 0;


			if (typeParameter.HasDefaultConstructorConstraint)
				attributes |= GenericParameterAttributes.DefaultConstructorConstraint;
			if (typeParameter.HasNotNullableValueTypeConstraint)
				attributes |= GenericParameterAttributes.NotNullableValueTypeConstraint;
			if (typeParameter.HasReferenceTypeConstraint)
				attributes |= GenericParameterAttributes.ReferenceTypeConstraint;
			if (typeParameter.IsContravariant)
				attributes |= GenericParameterAttributes.Contravariant;
			if (typeParameter.IsCovariant)
				attributes |= GenericParameterAttributes.Covariant;
			writer.Write((int) attributes);

			WriteTypes(writer, resolver, typeParameter.BaseTypes);
		}

		/// <summary>Serializes the specified type parameter list.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="typeParameters">The type parameters to serialize.</param>
		private static void WriteTypeParameters(BinaryWriter writer, ReferenceTable resolver, IList<ITypeParameter> typeParameters) {

			if (typeParameters != null) {
				writer.Write(typeParameters.Count);

				foreach (var typeParameter in typeParameters) {
					if (typeParameter != null)
						writer.Write(resolver.FindReferenceEntry(typeParameter).ReferenceIndex);
					else
						writer.Write((int)-1);
				}
			}
			else
				writer.Write(0);
		}

		/// <summary>Serializes the specified type reference list.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="resolver">The reference table to use.</param>
		/// <param name="references">The references to serialize.</param>
		private static void WriteTypes(BinaryWriter writer, ReferenceTable resolver, IList<ITypeReference> references) {

			if (references != null) {
				writer.Write(references.Count);

				foreach (var reference in references) {
					if (reference != null)
						writer.Write(resolver.FindReferenceEntry(reference).ReferenceIndex);
					else
						writer.Write((int)-1);
				}
			}
			else
				writer.Write(0);
		}

		/// <summary>Serializes the specified type reference to the stream.</summary>
		/// <param name="writer">A <see cref="BinaryWriter"/> with which to write the output.</param>
		/// <param name="reference">The type reference to serialize.</param>
		private static void WriteTypeReference(BinaryWriter writer, ITypeReference reference) {
			String assemblyName;
			var assemblyRef = reference.AssemblyName;
			if (assemblyRef != null)
				assemblyName = assemblyRef.FullName;
			else
				assemblyName = null;

			// A missing assembly is written as an empty string, which the reader treats as none.
			if (assemblyName == null)
				assemblyName = String.Empty;
			writer.Write(assemblyName);

			WriteQualifiedName(writer, reference.QualifiedName);
		}

		#endregion

		#region LoadMetadataFromStream

		/// <summary>Loads information about a binary assembly from the specified stream.</summary>
		/// <param name="stream">The stream from which to read the input.</param>
		/// <returns>The loaded metadata, or <c>null</c> if the input stream is not valid or compatible.</returns>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public IBinaryAssemblyMetadata LoadMetadataFromStream(Stream stream) {
			if (stream == null)
				throw new ArgumentNullException("stream");

			IBinaryAssemblyMetadata metadata = null;

			try {

				// Disposing the reader also closes the caller's stream.
				using (var reader = new BinaryReader(stream)) {

					// Read the signature
					var readSignature = reader.ReadString();
					// A wrong signature or version returns null, so the caller treats the cache as
					// unusable instead of misparsing an older layout. This literal must match the
					// one in SaveToStream and LoadFromStream.
					if (readSignature != "Quanenia Software .NET Languages Add-on Reflection Data")
						return null;

					// Read the version
					if (reader.ReadInt32() != 1019)
						return null;

					// Read the metadata
					metadata = new ReflectionModel.AssemblyMetadata() {
						Location = reader.ReadString(),
						LastModifiedDateTime = new DateTime(reader.ReadInt64()),
						Size = reader.ReadInt64(),
					};

				}

			}
			catch (IOException) {
				// Ignore exceptions
			}

			return metadata;
		}

		#endregion

		#region LoadFromStream

		/// <summary>Loads a binary assembly from the specified stream.</summary>
		/// <param name="metadata">The binary assembly metadata to use for comparison purposes, or <c>null</c> to not use metadata comparisons.</param>
		/// <param name="stream">The stream from which to read the input.</param>
		/// <param name="TTC">The text templating components used while resolving assemblies, or <c>null</c>.</param>
		/// <returns>The loaded assembly, or <c>null</c> if the input stream is not valid or compatible or doesn't match the specified metadata.</returns>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public IBinaryAssembly LoadFromStream(IBinaryAssemblyMetadata metadata, Stream stream, ITextTemplatingComponents TTC = null) {
			if (stream == null)
				throw new ArgumentNullException("stream");

			BinaryAssembly assembly = null;

			try {

				using (var reader = new BinaryReader(stream)) {

					// Read the signature
					if (reader.ReadString() != "Quanenia Software .NET Languages Add-on Reflection Data")
						return null;

					// Read the version
					if (reader.ReadInt32() != 1019)
						return null;

					// Read the metadata
					if (metadata != null) {

						// Read the location
						var location = reader.ReadString();
						if (String.Compare(location, metadata.Location ?? String.Empty, StringComparison.OrdinalIgnoreCase) != 0)
							return null;

						// Read the last modified date
						var lastModifiedTicks = reader.ReadInt64();
						if (lastModifiedTicks != (metadata.LastModifiedDateTime ?? DateTime.MinValue).Ticks)
							return null;

						// Read the size
						var size = reader.ReadInt64();
						if (size != (metadata.Size ?? 0))
							return null;

					}
					else
						metadata = new ReflectionModel.AssemblyMetadata() {
							Location = reader.ReadString(),
							LastModifiedDateTime = new DateTime(reader.ReadInt64()),
							Size = reader.ReadInt64(),
						};

					// Read the assembly name and related assemblies
					var assemblyName = AssemblyName.ParseFullName(reader.ReadString());
					assembly = new BinaryAssembly(assemblyName, metadata);
					// Related assemblies come before the types because SaveToStream writes them in
					// that order.
					var relatedAssemblies = ReadRelatedAssemblies(reader);

					// Read the references
					var types = ReadTypes(reader, assemblyName);

					// Associate any deserialized objects with the assembly
					var loader = new ReflectionModel.AssemblyLoader();
					var assemblyResolver = new ReflectionModel.AssemblyResolver(assembly);
					// The resolver gets the templating components only while definitions load.
					// Detach in the finally block ensures it is released even if loading throws.
					try {
						assemblyResolver.SetComponents(TTC);
						loader.LoadAssemblyDefinitions(assemblyName, relatedAssemblies, types);
					}
					finally {
						assemblyResolver.Detach();
					}

					assembly.LoadNamespaces(loader);
				}
			}
			catch (IOException) {
				// A partially built assembly is discarded on a read failure so callers never see
				// half-loaded types.
				assembly = null;
			}

			return assembly;
		}

		#endregion

		#region SaveToStream

		/// <summary>Saves information about a binary assembly to the specified stream.</summary>
		/// <param name="assembly">The assembly to serialize.</param>
		/// <param name="stream">The stream to which the output will be written.</param>
		/// <param name="dispose">Whether to dispose of the <paramref name="stream"/>.</param>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public void SaveToStream(IBinaryAssembly assembly, Stream stream, bool dispose = true) {
			if (assembly == null)
				throw new ArgumentNullException("assembly");
			if (stream == null)
				throw new ArgumentNullException("stream");

			var assemblyName = assembly.GetAssemblyName();

			BinaryWriter writer = null;


			// The header order here, signature, version, location, ticks, size, name, related
			// assemblies and then references, is the exact order both loaders read. Changing it
			// requires a new version number.
			try {
				writer = new BinaryWriter(stream);

				// Write the signature
				writer.Write("Quanenia Software .NET Languages Add-on Reflection Data");
				// This must equal the version both loaders check.
				writer.Write((int)1019);

				// Write the location
				writer.Write(assembly.Location ?? string.Empty);

				// Write the last modified date time
				writer.Write((assembly.LastModifiedDateTime ?? DateTime.MinValue).Ticks);

				// Write the size
				writer.Write((assembly.Size ?? 0));

				// Write the assembly name
				writer.Write(assemblyName != null ? assemblyName.FullName : string.Empty);

				// Write the related assemblies
				WriteRelatedAssemblies(writer, assembly);

				// Write the references
				WriteReferences(writer, assembly);

			}
			catch (IOException) {
				// Ignore exceptions
			}
			finally {
				// When dispose is false, the writer is only flushed and never disposed, so the
				// caller's stream stays open.
				if (dispose)
					writer?.Dispose();
				else
					writer?.Flush();
			}
		}

		#endregion

		#region ReferenceTable

		/// <summary>Tracks the type references and interned names used while serializing or deserializing.</summary>
		private class ReferenceTable {

			private Dictionary<string, IAssemblyName> assemblyNames = new Dictionary<string, IAssemblyName>();
			private Dictionary<string, IQualifiedName> qualifiedNames = new Dictionary<string, IQualifiedName>();
			private Dictionary<string, ISimpleName> simpleNames = new Dictionary<string, ISimpleName>();
			private Dictionary<string, string> strings = new Dictionary<string, string>();
			private Dictionary<ITypeReference, int> referenceIndices = new Dictionary<ITypeReference, int>();
			private IList<ReferenceEntry> entries = new List<ReferenceEntry>();

			public ReferenceEntry CreateEntry(ReferenceKind kind) {
				ITypeReference typeRef;
				switch (kind) {
					case ReferenceKind.GenericDefinition:
						typeRef = new ReflectionModel.GenericReflectedType();
						break;
					case ReferenceKind.Definition:
						typeRef = new ReflectionModel.ReflectedType();
						break;
					case ReferenceKind.TypeParameter:
						typeRef = new ReflectionModel.GenericParameterDefinition();
						break;
					default:
						typeRef = new ReflectionModel.TypeReference();
						break;
				}

				return AddReference(typeRef);
			}

			public ReferenceEntry AddReference(ITypeReference typeReference) {
				var entry = new ReferenceEntry();
				// The index is the position in the list, so entries must never be removed or
				// reordered once indexes have been handed out.
				entry.ReferenceIndex = entries.Count;
				entry.Type = typeReference;
				entries.Add(entry);
				// The indexer overwrites rather than throws on a duplicate, but FindReferenceEntry
				// checks first, so a reference normally gets only one entry.
				referenceIndices[typeReference] = entry.ReferenceIndex;

				return entry;
			}

			public IAssemblyName GetAssemblyName(string name) {
				if (name != null) {
					IAssemblyName result;
					if (!assemblyNames.TryGetValue(name, out result)) {
						result = AssemblyName.ParseFullName(name);
						assemblyNames[name] = result;
					}

					return result;
				}

				return null;
			}

			public IQualifiedName InternQualifiedName(IQualifiedName qname) {
				if (qname != null) {
					// Names are interned by their text, so two distinct names that print the same
					// share one instance. The first one seen wins.
					var key = qname.ToString();

					if (!qualifiedNames.TryGetValue(key, out var result)) {
						result = qname;
						qualifiedNames[key] = result;
					}

					return result;
				}

				return qname;
			}

			public ISimpleName InternSimpleName(ISimpleName sname) {
				if (sname != null) {
					var key = sname.ToString();

					if (!simpleNames.TryGetValue(key, out var result)) {
						result = sname;
						simpleNames[key] = result;
					}

					return result;
				}

				return sname;
			}

			/// <summary>
			/// Repeated strings from the stream are replaced by one shared instance to cut memory
			/// across the many duplicate names.
			/// </summary>
			public string GetString(string s) {
				if (s != null) {
					if (!strings.TryGetValue(s, out var result)) {
						result = s;
						strings[s] = result;
					}

					return result;
				}

				return null;
			}

			/// <summary>
			/// An index of -1, which the writer uses for a null reference, or any index out of
			/// range yields null rather than throwing. That is why the list readers skip null
			/// entries.
			/// </summary>
			public ITypeReference GetReference(int index) {
				if ((index >= 0) && (index < entries.Count))
					return entries[index].Type;
				else
					return null;
			}

			/// <summary>
			/// Looks up the entry by reference identity in the dictionary and registers an unknown
			/// reference on first sight. The writer therefore grows the table while it serializes,
			/// so every index it writes is valid, but the table is only complete once all
			/// registration has run.
			/// </summary>
			public ReferenceEntry FindReferenceEntry(ITypeReference typeReference) {
				if (referenceIndices.TryGetValue(typeReference, out var index))
					return entries[index];

				return AddReference(typeReference);
			}

			public IList<ReferenceEntry> Types {
				get { return entries; }
			}
		}

		#endregion

		#region ReferenceEntry

		/// <summary>A type reference registered in a <see cref="ReferenceTable"/>.</summary>
		private class ReferenceEntry {

			private int referenceIndex;
			private ITypeReference type;

			/// <summary>
			/// The kind is computed from the current type rather than stored. The writer's kind
			/// byte and the reader's CreateEntry must map to the same concrete class, or the second
			/// pass casts to the wrong type.
			/// </summary>
			public ReferenceKind Kind {
				get {
					if (Type == null)
						return ReferenceKind.Reference;
					if (Type.IsTypeParameter)
						return ReferenceKind.TypeParameter;
					if (Type.IsTypeDefinition)
						return (Type.IsGenericType ? ReferenceKind.GenericDefinition : ReferenceKind.Definition);

					return ReferenceKind.Reference;
				}
			}

			public int ReferenceIndex {
				get { return referenceIndex; }
				set { referenceIndex = value; }
			}

			public ITypeReference Type {
				get { return type; }
				set { type = value; }
			}
		}

		#endregion

		#region ReferenceKind

		/// <summary>Specifies the kind of a registered type reference.</summary>
		private enum ReferenceKind : int {
			/// <summary>
			/// These values are written as single bytes. Renumbering them breaks existing cache
			/// files unless the format version is changed as well.
			/// </summary>
			Reference = 0,
			Definition = 1,
			GenericDefinition = 2,
			TypeParameter = 3,
		}

		#endregion

	}

}
