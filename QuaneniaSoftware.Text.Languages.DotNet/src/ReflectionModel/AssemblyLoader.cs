/*
 * Builds a read-only namespace and type model either from an assembly read by reflection or from
 * type definitions and assembly names that the caller supplies. Each load first clears all caches
 * and records the referenced assembly names. For an Assembly, it then creates one builder for each
 * accessible type and fills in its flags, base types and members; any other reflected type it
 * meets becomes a cached reference. The loaded definitions are grouped into a tree by splitting
 * namespace names on dots, turned into sorted and locked NamespaceDefinition objects, and
 * flattened into Namespaces. The builder, reference and name-override maps are shared by the
 * Populate methods and are cleared when LoadTypesFromAssembly ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;


namespace ReflectionModel



{
	/// <summary>
	/// Loads namespace, type and member definitions from an assembly through reflection.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	internal partial class AssemblyLoader
	{
		/// <summary>
		/// Maps an assembly full name to its parsed name, so every type from the same assembly
		/// shares one IAssemblyName object. It is seeded with the referenced and loaded assemblies
		/// and extended on demand by GetAssemblyName.
		/// </summary>
		private Dictionary<string, IAssemblyName> assemblyNames = new Dictionary<string, IAssemblyName>();
		/// <summary>
		/// Holds referenced assemblies in name order, newest version first within a name. It is
		/// locked after each load and unlocked again by ClearCaches.
		/// </summary>
		private BinaryAssemblyReferenceCollection assemblyReferences = new BinaryAssemblyReferenceCollection();
		/// <summary>
		/// For each type, holds the string found as the first constructor argument of one
		/// recognised type attribute in PopulateTypeInfo. PopulateProperty marks a property with
		/// that name as the Default member. The map is filled only while types are being populated.
		/// </summary>
		private Dictionary<Type, string> typeNameOverrides = new Dictionary<Type, string>();
		/// <summary>
		/// Flat list of every namespace in the tree, root first; it is locked at the end of each
		/// load.
		/// </summary>
		private NamespaceCollection namespaces = new NamespaceCollection(true);
		/// <summary>
		/// Builder for each accessible type of the assembly being loaded. GetTypeReference checks
		/// this map first, so references to these types resolve to the builders themselves rather
		/// than to separate TypeReference objects.
		/// </summary>
		private Dictionary<Type, ReflectedType> typeBuilders = new Dictionary<Type, ReflectedType>();
		/// <summary>
		/// Definitions that the namespace tree is built from. After LoadAssemblyDefinitions this is
		/// the caller's own list, which ClearCaches empties at the start of the next load.
		/// </summary>
		private IList<ITypeDefinition> typeDefinitions = new List<ITypeDefinition>();
		/// <summary>
		/// Reference objects for types outside typeBuilders. The key is the full reflected type,
		/// including any array and pointer wrapping, so each distinct type maps to one reference
		/// object per load.
		/// </summary>
		private Dictionary<Type, TypeReferenceBase> typeReferenceCache = new Dictionary<Type, TypeReferenceBase>();

		public IBinaryAssemblyReferenceCollection AssemblyReferences {
			get {
				return this.assemblyReferences;
			}
		}

		/// <summary>
		/// Root namespace with an empty name, built by the last load; ClearCaches resets it to
		/// null.
		/// </summary>
		public INamespaceDefinition GlobalNamespace {
			get {
				return this.nameResolver;
			}
		}

		public INamespaceDefinitionCollection Namespaces {
			get {
				return this.namespaces;
			}
		}

		/// <summary>
		/// Cuts the generic arity suffix at the last backtick, so "Dictionary`2" gives
		/// "Dictionary". Null, and names without a backtick, come back unchanged.
		/// </summary>
		internal static string GetSimpleTypeName(string value) {
			if (value != null) {
				int index = value.LastIndexOf('`');
				if (index != -1) {
					return value.Substring(0, index);
				}
			}
			return value;
		}

		/// <summary>
		/// Loads an assembly by reflection and rebuilds the namespace model. Returns true only when
		/// Assembly.GetTypes succeeded. On a ReflectionTypeLoadException, the types that did load
		/// are still modelled and false is returned.
		/// </summary>
		public bool LoadAssembly(Assembly assembly) {
			if (assembly == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5766));
			}

			// Clearing first also unlocks the reference and namespace collections that the
			// previous load left read-only.
			this.ClearCaches();
			this.LoadAssemblyReferences(assembly);
			bool result = this.LoadTypesFromAssembly(assembly);
			// Population must finish first, because the tree reads each definition's name,
			// namespace and declaring type.
			NamespaceNode rootNode = BuildNamespaceTree(this.typeDefinitions);
			this.nameResolver = this.BuildNamespaceDefinition(rootNode);
			this.AddNamespaceTree(this.namespaces, this.nameResolver);
			// Locking comes last so that AddNamespaceTree can still add to the collection.
			this.namespaces.IsReadOnlyCore = true;
			return result;
		}

		/// <summary>
		/// Builds the same namespace model from type definitions made elsewhere. The list is kept
		/// by reference, not copied, so changes to it made later by the caller or by ClearCaches
		/// are seen here.
		/// </summary>
		public void LoadAssemblyDefinitions(IAssemblyName assemblyName, IEnumerable<IAssemblyName> referencedAssemblyNames, IList<ITypeDefinition> typeDefinitions) {
			if (referencedAssemblyNames == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21995));
			}
			if (typeDefinitions == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(13659));
			}

			this.ClearCaches();
			// The main assembly's own name is recorded after its references and replaces any map
			// entry with the same full name.
			this.AddAssemblyReferences(assemblyName, referencedAssemblyNames);
			this.typeDefinitions = typeDefinitions;
			NamespaceNode rootNode = BuildNamespaceTree(this.typeDefinitions);
			this.nameResolver = this.BuildNamespaceDefinition(rootNode);
			this.AddNamespaceTree(this.namespaces, this.nameResolver);
			this.namespaces.IsReadOnlyCore = true;
		}

		/// <summary>
		/// Adds a namespace and then, recursively, its children. The result is a depth-first
		/// pre-order list in which each parent comes before its descendants.
		/// </summary>
		private void AddNamespaceTree(INamespaceDefinitionCollection collection, INamespaceDefinition namespaceDefinition) {
			((ICollection<INamespaceDefinition>)collection).Add(namespaceDefinition);
			foreach (INamespaceDefinition child in namespaceDefinition.Children) {
				this.AddNamespaceTree(collection, child);
			}
		}

		/// <summary>
		/// Records each referenced assembly as a reference entry and maps its full name to the
		/// entry's name object. It then maps the loaded assembly's own full name to a freshly
		/// parsed name. Null entries in the referenced list are skipped.
		/// </summary>
		private void LoadAssemblyReferences(Assembly assembly) {
			System.Reflection.AssemblyName[] referencedAssemblies = assembly.GetReferencedAssemblies();
			if (referencedAssemblies != null) {
				// OrderBy is stable, so sorting by name after sorting by descending version gives
				// name order with the newest version first. For example, references A 2.0, B 1.0
				// and A 1.0 come out as A 2.0, A 1.0, B 1.0.
				foreach (System.Reflection.AssemblyName referencedAssembly in referencedAssemblies.OrderByDescending(GetReflectionVersion).OrderBy(GetReflectionName)) {
					if (referencedAssembly != null) {
						var assemblyReference = new AssemblyReferenceEntry(new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.AssemblyName(referencedAssembly));
						this.assemblyReferences.Add(assemblyReference);
						// A later reference with the same full name overwrites the map entry,
						// while both entries stay in the reference collection.
						this.assemblyNames[referencedAssembly.FullName] = assemblyReference.AssemblyName;
					}
				}
			}

			// Overwrites any reference entry that shares this full name, so the loaded assembly
			// maps to a name of its own.
			this.assemblyNames[assembly.FullName] = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.AssemblyName.ParseFullName(assembly.FullName);
			this.assemblyReferences.IsReadOnlyCore = true;
		}
		/// <summary>
		/// Does what LoadAssemblyReferences does, but for IAssemblyName values, using the same
		/// name-then-newest-version order. A null sequence still records the main assembly's name
		/// and locks the collection.
		/// </summary>
		private void AddAssemblyReferences(IAssemblyName parseFullName, IEnumerable<IAssemblyName> assemblyNames) {
			if (assemblyNames != null) {
				IAssemblyName[] sortedAssemblyNames = assemblyNames.OrderByDescending(GetVersion).OrderBy(GetName).ToArray();
				foreach (IAssemblyName assemblyName in sortedAssemblyNames) {
					if (assemblyName != null) {
						AssemblyReferenceEntry assemblyReference = new AssemblyReferenceEntry(assemblyName);
						this.assemblyReferences.Add(assemblyReference);
						this.assemblyNames[assemblyName.FullName] = assemblyReference.AssemblyName;
					}
				}
			}

			this.assemblyNames[parseFullName.FullName] = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.AssemblyName.ParseFullName(parseFullName.FullName);
			this.assemblyReferences.IsReadOnlyCore = true;
		}

		/// <summary>
		/// Groups top-level definitions into a tree of namespace nodes under an unnamed root. A
		/// namespace such as "A.B" is split on dots and walked one segment at a time, creating any
		/// missing nodes, so types in "A" and "A.B" share node A. Types with an empty name are
		/// skipped. A second type with the same name in one namespace replaces the first.
		/// </summary>
		private static NamespaceNode BuildNamespaceTree(IEnumerable<ITypeDefinition> seedList) {
			var result = new NamespaceNode() { FullName = string.Empty, Name = string.Empty };

			foreach (ITypeDefinition type in seedList) {
				if (!string.IsNullOrEmpty(type.Name)) {
					// Nested types stay out of the namespace nodes. Only a declaring type that is
					// a ReflectedType receives them; under any other declaring type they are
					// dropped here.
					if (type.DeclaringType != null) {
						// Nested types are added by their declaring type
						if (type.DeclaringType is ReflectedType reflectionTypeDeclaringType) {
							reflectionTypeDeclaringType.AddNestedType(type);
						}
					}
					else {
						NamespaceNode parent = result;
						if (!string.IsNullOrEmpty(type.Namespace)) {
							foreach (string namespaceName in type.Namespace.Split(new[] { '.' })) {
								NamespaceNode child;
								if (!parent.Children.TryGetValue(namespaceName, out child)) {
									// A full name joins the parent's full name and the segment
									// with a separator taken from the resource table. Directly
									// below the root, the full name is just the segment.
									child = new NamespaceNode() { FullName = (!string.IsNullOrEmpty(parent.FullName) ? parent.FullName + Resources2.ResourceStrings.GetStringAt(6231) : string.Empty) + namespaceName, Name = namespaceName };
									parent.Children.Add(namespaceName, child);
								}
								parent = child;
							}
						}
						// The type is stored on the last node reached, or on the root for a type
						// without a namespace.
						parent.Types[type.Name] = type;
					}
				}
			}

			return result;
		}
		/// <summary>
		/// Converts a node into a NamespaceDefinition from the bottom up. Child namespaces are
		/// built recursively and sorted by name, and types are sorted by name. Both collections are
		/// locked before the definition is created, so the finished tree cannot be changed.
		/// </summary>
		private NamespaceDefinition BuildNamespaceDefinition(NamespaceNode namespaceNode) {
			bool isLocked = false;

			NamespaceCollection result = new NamespaceCollection(isLocked);
			foreach (NamespaceNode child in namespaceNode.Children.Values.OrderBy(GetNamespaceName)) {
				NamespaceDefinition childDefinition = this.BuildNamespaceDefinition(child);
				result.Add(childDefinition);
			}
			result.IsReadOnlyCore = true;

			TypeDefinitionCollection thisChildTypeDefinitions = new TypeDefinitionCollection();
			foreach (ITypeDefinition sortedType in namespaceNode.Types.Values.OrderBy(GetTypeName)) {
				thisChildTypeDefinitions.Add(sortedType);
			}
			thisChildTypeDefinitions.IsReadOnlyCore = true;

			return new NamespaceDefinition(namespaceNode.FullName, namespaceNode.Name, result, thisChildTypeDefinitions);
		}

		/// <summary>
		/// Builds a reflected type's qualified name. A generic parameter gets a single-part name. A
		/// nested type gets its declaring type's name followed by its own. Any other type gets one
		/// part for each namespace segment plus the type name. Generic argument names are built
		/// recursively, without array or pointer ranks.
		/// </summary>
		private static IQualifiedName CreateQualifiedName(Type type, int[] arrayRanks, int pointerRank) {
			Type[] genericArguments = (type.IsGenericType ? type.GetGenericArguments() : null);
			IQualifiedName[] genericArgumentNames = new IQualifiedName[(genericArguments != null ? genericArguments.Length : 0)];
			// Filled from the last argument down but stored by index, so the argument order is
			// kept.
			for (int index = genericArgumentNames.Length - 1; index >= 0; index--) {
				genericArgumentNames[index] = CreateQualifiedName(genericArguments[index], null, 0);
			}

			// For List`1 of int, this part is List together with the argument name built for
			// Int32.
			SimpleName simpleName = new SimpleName(GetSimpleTypeName(type.Name), genericArgumentNames);

			ISimpleName[] simpleNameCollection;
			if (type.IsGenericParameter) {
				return new QualifiedName((string)null, false, arrayRanks, pointerRank, new ISimpleName[] { simpleName });
			}
			else if (type.DeclaringType != null) {
				// The array and pointer ranks go to the parent name, whose copy below carries them
				// on to the nested type's name.
				IQualifiedName parentTypeName = CreateQualifiedName(type.DeclaringType, arrayRanks, pointerRank);
				// If the declaring type produced no name, control falls through to the
				// namespace-based form.
				if (parentTypeName != null) {
					return new QualifiedName(parentTypeName, simpleName);
				}
			}

			// For System.Collections.Generic.List`1, the parts are System, Collections, Generic
			// and List; only the last part carries generic argument names.
			if (!string.IsNullOrEmpty(type.Namespace)) {
				string[] namespaceList = type.Namespace.Split(new[] { '.' });
				simpleNameCollection = new ISimpleName[namespaceList.Length + 1];
				for (int i = 0; i < namespaceList.Length; i++) {
					simpleNameCollection[i] = new SimpleName(namespaceList[i], new IQualifiedName[0]);
				}
				simpleNameCollection[simpleNameCollection.Length - 1] = simpleName;
			}
			else {
				simpleNameCollection = new ISimpleName[] { simpleName };
			}

			return new QualifiedName((string)null, true, arrayRanks, pointerRank, simpleNameCollection);
		}

		/// <summary>
		/// Works in two passes: first it creates and registers a builder for every accessible type,
		/// then it populates each builder. Because all builders exist before any is populated, a
		/// member or base type that names another type of the same assembly resolves to that type's
		/// builder, whatever the order of the types.
		/// </summary>
		private bool LoadTypesFromAssembly(Assembly assembly) {
			bool result = false;
			Type[] assemblyTypes = null;
			try {
				// Success is reported only when no type failed to load.
				assemblyTypes = assembly.GetTypes();
				result = true;
			}
			catch (ReflectionTypeLoadException reflectionTypeLoadException) {
				// The partial array holds null wherever a type failed to load. IsTypeAccessible
				// rejects null, so those slots are skipped.
				assemblyTypes = reflectionTypeLoadException.Types;
			}

			if (assemblyTypes != null) {
				// Only types that pass IsTypeAccessible get builders. Other types appear only as
				// references, when members or base lists mention them.
				foreach (Type type in assemblyTypes.Where(IsLoadableType)) {
					ReflectedType reflectedType;
					// Open generic definitions need a GenericReflectedType so their type
					// parameters can be attached in the second pass.
					if (type.IsGenericType && type.IsGenericTypeDefinition)
						reflectedType = new GenericReflectedType();
					else
						reflectedType = new ReflectedType();
					this.typeBuilders.Add(type, reflectedType);
					this.typeDefinitions.Add(reflectedType);
				}

				// Population reads typeBuilders but never adds to it, so the dictionary is not
				// changed while it is being enumerated.
				foreach (KeyValuePair<Type, ReflectedType> entry in this.typeBuilders) {
					if (entry.Key.IsGenericType && entry.Key.IsGenericTypeDefinition)
						this.PopulateGenericTypeDefinition((GenericReflectedType)entry.Value, entry.Key);
					else
						PopulateReflectedType(entry.Value, entry.Key);
				}
			}

			// These maps hold meaning only for this load. The model objects keep what was copied
			// out of the reflected types.
			this.typeNameOverrides.Clear();
			this.typeBuilders.Clear();
			this.typeReferenceCache.Clear();
			return result;
		}

		/// <summary>
		/// Returns the shared parsed name for an assembly, parsing and memoizing it on first use.
		/// Returns null when the assembly has no full name.
		/// </summary>
		private IAssemblyName GetAssemblyName(Assembly assembly) {
			if (assembly == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5766));
			}

			string fullName = assembly.FullName;
			if (fullName == null)
				return null;

			IAssemblyName assemblyName;
			if (this.assemblyNames.TryGetValue(fullName, out assemblyName))
				return assemblyName;

			assemblyName = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.AssemblyName.ParseFullName(fullName);
			this.assemblyNames.Add(fullName, assemblyName);
			return assemblyName;
		}

		/// <summary>
		/// Decides whether a member is included in the model. An event takes the access of its add
		/// method, else its remove method, else its raise method. A property takes the greater of
		/// its getter and setter access, with a missing accessor counting as Private. Fields and
		/// methods use their own access. Other member kinds, such as nested types, keep the Private
		/// starting value.
		/// </summary>
		private static bool IsMemberAccessible(MemberInfo member) {
			TypeMemberAccess access = TypeMemberAccess.Private;
			switch (member.MemberType) {
				case MemberTypes.Constructor:
					access = GetMemberAccess((ConstructorInfo)member);
					break;
				case MemberTypes.Event:
					EventInfo eventMember = (EventInfo)member;
					// Passing true includes non-public accessors in the search.
					MethodInfo anyAccessor = eventMember.GetAddMethod(true) ?? eventMember.GetRemoveMethod(true) ?? eventMember.GetRaiseMethod(true);
					if (anyAccessor != null)
						access = GetMemberAccess(anyAccessor);
					break;
				case MemberTypes.Field:
					FieldInfo fieldMember = (FieldInfo)member;
					if (fieldMember.IsPublic)
						access = TypeMemberAccess.Public;
					else if (fieldMember.IsFamilyAndAssembly || fieldMember.IsFamilyOrAssembly) {
						access = TypeMemberAccess.FamilyOrAssembly;
					}
					else if (fieldMember.IsFamily) {
						access = TypeMemberAccess.Family;
					}
					else if (fieldMember.IsAssembly) {
						access = TypeMemberAccess.Assembly;
					}
					else
						access = TypeMemberAccess.Private;
					break;
				case MemberTypes.Method:
					MethodInfo methodMember = (MethodInfo)member;
					access = GetMemberAccess(methodMember);
					break;
				case MemberTypes.Property:
					PropertyInfo propertyMember = (PropertyInfo)member;
					MethodInfo getMethod = (propertyMember.CanRead ? propertyMember.GetGetMethod(true) : null);
					MethodInfo setMethod = (propertyMember.CanWrite ? propertyMember.GetSetMethod(true) : null);
					TypeMemberAccess getAccess = (getMethod != null ? GetMemberAccess(getMethod) : TypeMemberAccess.Private);
					TypeMemberAccess setAccess = (setMethod != null ? GetMemberAccess(setMethod) : TypeMemberAccess.Private);

					access = (getAccess >= setAccess ? getAccess : setAccess);
					break;
			}

			// A member passes when its access compares at or above Family in the TypeMemberAccess
			// ordering.
			return (access >= TypeMemberAccess.Family);
		}
		/// <summary>
		/// A top-level type qualifies when it is public and its name differs from one name in the
		/// resource table. A nested type qualifies when it is nested public, family or
		/// family-or-assembly and its declaring type also qualifies, checked recursively up the
		/// chain. Load or security failures while inspecting the type count as not accessible.
		/// </summary>
		private static bool IsTypeAccessible(Type type) {
			if (type == null)
				return false;

			bool result;
			try {
				if (type.IsNested) {
					if (type.IsNestedPublic || type.IsNestedFamily || type.IsNestedFamORAssem)
						result = IsTypeAccessible(type.DeclaringType);
					else
						result = false;
				}
				else
					result = type.IsPublic && (type.Name != Resources2.ResourceStrings.GetStringAt(21978));
			}
			catch (FileLoadException) {
				result = false;
			}
			catch (SecurityException) {
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Maps method attributes to a TypeMemberAccess value. The first matching test wins, in
		/// this order: public; family-and-assembly or family-or-assembly; family; assembly.
		/// Anything else becomes Private.
		/// </summary>
		private static TypeMemberAccess GetMemberAccess(MethodBase method) {
			if (method == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21510));
			}

			if (method.IsPublic)
				return TypeMemberAccess.Public;
			else if (method.IsFamilyAndAssembly || method.IsFamilyOrAssembly) {
				return TypeMemberAccess.FamilyOrAssembly;
			}
			else if (method.IsFamily) {
				return TypeMemberAccess.Family;
			}
			else if (method.IsAssembly) {
				return TypeMemberAccess.Assembly;
			}
			else
				return TypeMemberAccess.Private;
		}
		/// <summary>
		/// Resolves a reflected type to a model reference. Types being loaded return their
		/// builders; other types are looked up in typeReferenceCache or added to it. Each new
		/// reference is cached before it is populated. A type that refers back to itself during
		/// population, such as a generic parameter constrained by an interface over that parameter,
		/// then receives the unfinished object instead of recursing without end.
		/// </summary>
		private ITypeReference GetTypeReference(Type type) {
			if (type == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21527));
			}

			ReflectedType reflectedType;
			if (this.typeBuilders.TryGetValue(type, out reflectedType))
				return reflectedType;

			TypeReferenceBase cachedResult;
			if (this.typeReferenceCache.TryGetValue(type, out cachedResult))
				return cachedResult;

			if (type.IsGenericParameter) {
				GenericParameterDefinition result = new GenericParameterDefinition();
				this.typeReferenceCache.Add(type, result);
				this.PopulateGenericParameter(result, type);
				return result;
			}
			else {
				// Strips array, pointer and by-ref wrappers to reach the element type. Array ranks
				// are recorded outermost first and pointers are counted; by-ref wrappers are
				// removed without being recorded. For int*[], the ranks are [1], the pointer rank
				// is 1, and the inner type is Int32.
				Type innerType = type;
				List<int> arrayRanks = null;
				int pointerRank = 0;

				while (innerType != null) {
					if (innerType.IsArray) {
						if (arrayRanks == null)
							arrayRanks = new List<int>();
						arrayRanks.Add(innerType.GetArrayRank());
					}
					else if (innerType.IsPointer) {
						pointerRank++;
					}

					if (!innerType.HasElementType)
						break;
					innerType = innerType.GetElementType();
				}

				// The cache key is the wrapped type, while the reference is populated from the
				// inner type plus the recorded ranks.
				if (innerType.IsGenericType) {
					GenericTypeReference result = new GenericTypeReference();
					this.typeReferenceCache.Add(type, result);
					this.PopulateGenericTypeReference(result, innerType, (arrayRanks != null ? arrayRanks.ToArray() : null), pointerRank);
					return result;
				}
				else {
					TypeReference result = new TypeReference();
					this.typeReferenceCache.Add(type, result);
					this.PopulateTypeReference(result, innerType, (arrayRanks != null ? arrayRanks.ToArray() : null), pointerRank);
					return result;
				}
			}
		}

		/// <summary>
		/// Adds a reference for each generic argument, which may recurse back into
		/// GetTypeReference, then fills in the shared type information and the qualified name.
		/// </summary>
		private void PopulateGenericTypeReference(GenericTypeReference definition, Type contextType, int[] arrayRanks, int pointerRank) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5721));
			}
			if (contextType == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21527));
			}
			if (!contextType.IsGenericType)
				throw new ArgumentOutOfRangeException(Resources2.ResourceStrings.GetStringAt(21527));

			Type[] genericArguments = contextType.GetGenericArguments();
			if ((genericArguments != null) && (genericArguments.Length > 0)) {
				definition.genericTypeArguments = new TypeReferenceCache();
				foreach (Type genericArgument in genericArguments) {
					definition.genericTypeArguments.Add(this.GetTypeReference(genericArgument));
				}
				definition.genericTypeArguments.IsReadOnlyCore = true;
			}

			this.PopulateTypeReference(definition, contextType, arrayRanks, pointerRank);
		}
		/// <summary>
		/// Fills in the name, owner and flags, then adds one parameter model per constructor
		/// parameter. The parameter list is created only when there is at least one parameter.
		/// </summary>
		private void PopulateConstructor(ConstructorDefinition definition, MemberInfo member) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19891));
			}
			if (member == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21548));
			}

			this.PopulateMemberBase(definition, member);

			ConstructorInfo info = (ConstructorInfo)member;
			ParameterInfo[] parameters = info.GetParameters();
			if ((parameters != null) && (parameters.Length > 0)) {
				definition.ParameterList = new ParameterCollection();
				foreach (ParameterInfo parameter in parameters) {
					var parameterDefinition = new ParameterDefinition();
					this.PopulateParameter(parameterDefinition, parameter, definition, false);
					definition.ParameterList.Add(parameterDefinition);
				}
				definition.ParameterList.IsReadOnlyCore = true;
			}
		}
		/// <summary>
		/// Records the event's handler delegate type as its return type.
		/// </summary>
		private void PopulateEvent(SimpleReturnMember definition, MemberInfo member) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19891));
			}
			if (member == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21548));
			}

			this.PopulateMemberBase(definition, member);

			EventInfo info = (EventInfo)member;
			definition.returnType = (info.EventHandlerType != null ? this.GetTypeReference(info.EventHandlerType) : null);
		}
		/// <summary>
		/// Records the field's type as its return type.
		/// </summary>
		private void PopulateField(SimpleReturnTypeMember definition, MemberInfo member) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19891));
			}
			if (member == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21548));
			}

			this.PopulateMemberBase(definition, member);

			FieldInfo info = (FieldInfo)member;
			definition.returnType = (info.FieldType != null ? this.GetTypeReference(info.FieldType) : null);
		}
		/// <summary>
		/// Fills in the method as PopulateMethod does, then turns each generic argument of the
		/// method definition into a GenericParameterDefinition owned by this method. Only open
		/// generic method definitions are accepted.
		/// </summary>
		private void PopulateGenericMethod(GenericMethodMember definition, MemberInfo member) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19891));
			}
			if (member == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21548));
			}

			MethodInfo info = (MethodInfo)member;
			if (!info.IsGenericMethodDefinition)
				throw new ArgumentOutOfRangeException(Resources2.ResourceStrings.GetStringAt(21548));

			this.PopulateMethod(definition, member);

			Type[] typeParameters = info.GetGenericArguments();
			if (typeParameters != null) {
				int parameterCount = typeParameters.Length;
				if (parameterCount > 0) {
					definition.typeParameters = new TypeParameterCollection();
					foreach (Type typeParameter in typeParameters) {
						// PopulateMethod has already run, so a parameter may already be cached
						// from the return type or the parameters. Its owner is set on that same
						// object, which every use of the parameter shares.
						if (this.GetTypeReference(typeParameter) is GenericParameterDefinition genericType) {
							genericType.declaringMember = definition;
							definition.typeParameters.Add(genericType);
						}
					}
					definition.typeParameters.IsReadOnlyCore = true;
				}
			}
		}
		/// <summary>
		/// Fills in the builder as for any type, then attaches its type parameters and sets each
		/// one's declaring type to this builder. Members populated earlier may already hold these
		/// same cached parameter objects.
		/// </summary>
		private void PopulateGenericTypeDefinition(GenericReflectedType definition, Type contextType) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5721));
			}
			if (contextType == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21527));
			}
			if (!contextType.IsGenericTypeDefinition)
				throw new ArgumentOutOfRangeException(Resources2.ResourceStrings.GetStringAt(21527));

			PopulateReflectedType(definition, contextType);

			Type[] typeParameters = contextType.GetGenericArguments();
			if ((typeParameters != null) && (typeParameters.Length > 0)) {
				definition.TypeParameterList = new TypeParameterCollection();
				foreach (Type typeParameter in typeParameters) {
					if (this.GetTypeReference(typeParameter) is GenericParameterDefinition genericType) {
						genericType.declaringType = definition;
						definition.TypeParameterList.Add(genericType);
					}
				}
				definition.TypeParameterList.IsReadOnlyCore = true;
			}
		}
		/// <summary>
		/// Fills in a generic parameter's flags, constraint attributes, name and position, then
		/// adds a reference for each constraint type. GetTypeReference has already cached the
		/// definition, so a constraint that mentions the parameter itself resolves to this object.
		/// </summary>
		private void PopulateGenericParameter(GenericParameterDefinition definition, Type parameterType) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5721));
			}
			if (parameterType == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21527));
			}
			if (!parameterType.IsGenericParameter)
				throw new ArgumentOutOfRangeException(Resources2.ResourceStrings.GetStringAt(21527));

			this.PopulateTypeInfo(definition, parameterType);

			definition.constraintAttributes = parameterType.GenericParameterAttributes;
			definition.name = GetSimpleTypeName(parameterType.Name);
			definition.typeParameterPosition = parameterType.GenericParameterPosition;


			Type[] constraints = parameterType.GetGenericParameterConstraints();
			if ((constraints != null) && (constraints.Length > 0)) {
				definition.cachedBaseTypes = new TypeReferenceCache();
				foreach (Type constraint in constraints) {
					definition.cachedBaseTypes.Add(this.GetTypeReference(constraint));
				}
				definition.cachedBaseTypes.IsReadOnlyCore = true;
			}
		}
		/// <summary>
		/// Converts a method's TypeMemberAccess to the matching member flag. Anything other than
		/// the four named levels becomes Private.
		/// </summary>
		private static TypeMemberDefinitionBase.TypeMemberFlags GetAttributesForMethodAccess(MethodBase method) {
			switch (GetMemberAccess(method)) {
				case TypeMemberAccess.Public:
					return TypeMemberDefinitionBase.TypeMemberFlags.Public;
				case TypeMemberAccess.FamilyOrAssembly:
					return TypeMemberDefinitionBase.TypeMemberFlags.FamilyOrAssembly;
				case TypeMemberAccess.Family:
					return TypeMemberDefinitionBase.TypeMemberFlags.Family;
				case TypeMemberAccess.Assembly:
					return TypeMemberDefinitionBase.TypeMemberFlags.Assembly;
				default:
					return TypeMemberDefinitionBase.TypeMemberFlags.Private;
			}
		}

		/// <summary>
		/// Fills in a builder from its reflected type in this order: type flags; assembly and
		/// names; nesting; base types; accessible declared members. Type flags must come first,
		/// because PopulateTypeInfo records the default-member name that PopulateProperty reads for
		/// this type's properties.
		/// </summary>
		private void PopulateReflectedType(ReflectedType definition, Type contextType) {
			this.PopulateTypeInfo(definition, contextType);
			definition.AssemblyNameRef = this.GetAssemblyName(contextType.Assembly);
			definition.TypeName = GetSimpleTypeName(contextType.Name);
			definition.NamespaceName = contextType.Namespace;
			definition.QualifiedTypeName = CreateQualifiedName(contextType, null, 0);
			ReflectedType declaringType;
			// A nested type is linked to its declaring type only when that type is also being
			// loaded.
			if (contextType.IsNested && this.typeBuilders.TryGetValue(contextType.DeclaringType, out declaringType)) {
				definition.DeclaringTypeRef = declaringType;
				declaringType.AddNestedType(definition);
			}

			// The base class, when present, comes first, followed by every interface the type
			// implements, including inherited ones.
			definition.BaseTypeList = new TypeReferenceCache();
			if (contextType.BaseType != null)
				definition.BaseTypeList.Add(this.GetTypeReference(contextType.BaseType));
			foreach (Type interfaceType in contextType.GetInterfaces())
				definition.BaseTypeList.Add(this.GetTypeReference(interfaceType));
			definition.BaseTypeList.IsReadOnlyCore = true;

			// Selects only members declared by this type itself, of any access, whether instance
			// or static; inherited members are excluded.
			const BindingFlags declaredMembers = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
			// Collects property and event accessor methods so they are not listed a second time as
			// ordinary methods.
			var accessors = new HashSet<MethodInfo>();
			foreach (PropertyInfo property in contextType.GetProperties(declaredMembers))
				accessors.UnionWith(property.GetAccessors(true));
			foreach (EventInfo eventInfo in contextType.GetEvents(declaredMembers))
				accessors.UnionWith(new[] { eventInfo.GetAddMethod(true), eventInfo.GetRemoveMethod(true), eventInfo.GetRaiseMethod(true) }.Where(m => m != null));

			definition.MemberList = new TypeMemberCollection();
			// Members are classified by kind. Members of other kinds, such as nested types, leave
			// memberDefinition null and are not added.
			foreach (MemberInfo member in contextType.GetMembers(declaredMembers).Where(IsMemberAccessible)) {
				TypeMemberDefinitionBase memberDefinition = null;
				switch (member.MemberType) {
					case MemberTypes.Constructor:
						var constructor = new ConstructorDefinition();
						this.PopulateConstructor(constructor, member);
						memberDefinition = constructor;
						break;
					case MemberTypes.Event:
						var eventMember = new SimpleReturnMember();
						this.PopulateEvent(eventMember, member);
						memberDefinition = eventMember;
						break;
					case MemberTypes.Field:
						var field = new SimpleReturnTypeMember();
						this.PopulateField(field, member);
						memberDefinition = field;
						break;
					case MemberTypes.Method:
						MethodInfo method = (MethodInfo)member;
						if (accessors.Contains(method))
							break;
						// Special-name methods that are not accessors, such as operators, are
						// modelled as ReflectionNode through PopulateSimpleMethod.
						if (method.IsSpecialName) {
							var operatorMember = new ReflectionNode();
							this.PopulateSimpleMethod(operatorMember, member);
							memberDefinition = operatorMember;
						}
						else if (method.IsGenericMethodDefinition) {
							var genericMethod = new GenericMethodMember();
							this.PopulateGenericMethod(genericMethod, member);
							memberDefinition = genericMethod;
						}
						else {
							var methodMember = new MethodMember();
							this.PopulateMethod(methodMember, member);
							memberDefinition = methodMember;
						}
						break;
					case MemberTypes.Property:
						var property = new MethodSignatureDefinition();
						this.PopulateProperty(property, member);
						memberDefinition = property;
						break;
				}
				if (memberDefinition != null)
					definition.MemberList.Add(memberDefinition);
			}
			definition.MemberList.IsReadOnlyCore = true;
		}
		/// <summary>
		/// Fills in a special-name method the same way as an ordinary method.
		/// </summary>
		private void PopulateSimpleMethod(ReflectionNode definition, MemberInfo member) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19891));
			}
			if (member == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21548));
			}

			this.PopulateMethod(definition, member);
		}
		/// <summary>
		/// Fills in the name, owner and flags, then the return type and one parameter model per
		/// parameter. Only the first parameter can receive the Extension modifier, and only when
		/// the definition reports IsExtension after PopulateMemberBase has run. A TypeLoadException
		/// while resolving types is swallowed, so the return type or the parameters may be left
		/// partly filled.
		/// </summary>
		private void PopulateMethod(MethodMember definition, MemberInfo member) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19891));
			}
			if (member == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21548));
			}

			this.PopulateMemberBase(definition, member);

			MethodInfo info = (MethodInfo)member;
			try {
				definition.returnType = (info.ReturnType != null ? this.GetTypeReference(info.ReturnType) : null);
				ParameterInfo[] parameters = info.GetParameters();
				if (parameters != null) {
					int parameterCount = parameters.Length;
					if (parameterCount > 0) {
						bool isExtension = definition.IsExtension;
						definition.parameters = new ParameterCollection();
						foreach (ParameterInfo parameter in parameters) {
							var parameterDefinition = new ParameterDefinition();
							this.PopulateParameter(parameterDefinition, parameter, definition, isExtension);
							definition.parameters.Add(parameterDefinition);
							isExtension = false;
						}
						definition.parameters.IsReadOnlyCore = true;
					}
				}
			}
			catch (TypeLoadException) {
			}
		}
		/// <summary>
		/// Fills in one parameter: its owner, name, type and modifiers. ByReference comes from a
		/// by-ref parameter type and Output from the out flag, so an out parameter carries both. An
		/// array-typed parameter is marked ParameterArray when one of its attributes, cut at the
		/// first '(' of its string form, equals a name from the resource table.
		/// </summary>
		private void PopulateParameter(ParameterDefinition definition, ParameterInfo parameter, ITypeMemberDefinition parentTypeMember, bool isExtension) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21577));
			}
			if (parameter == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21590));
			}

			definition.declaringMember = parentTypeMember;
			definition.parameterName = parameter.Name;
			// The type goes through GetTypeReference, which strips a by-ref wrapper and returns a
			// reference to the element type.
			definition.parameterType = parameter.ParameterType != null ? this.GetTypeReference(parameter.ParameterType) : null;
			if ((parameter.ParameterType != null) && parameter.ParameterType.IsByRef)
				definition.modifiers |= ParameterDefinition.ParameterModifiers2.ByReference;
			if (isExtension)
				definition.modifiers |= ParameterDefinition.ParameterModifiers2.Extension;
			if (parameter.IsOptional)
				definition.modifiers |= ParameterDefinition.ParameterModifiers2.Optional;
			if (parameter.IsOut)
				definition.modifiers |= ParameterDefinition.ParameterModifiers2.Output;
			if ((parameter.ParameterType != null) && parameter.ParameterType.IsArray) {
				IList<CustomAttributeData> customAttributeList = System.Reflection.CustomAttributeData.GetCustomAttributes(parameter);
				if (customAttributeList != null) {
					foreach (CustomAttributeData customAttributeData in customAttributeList) {
						if (customAttributeData != null) {
							string customAttributeString = customAttributeData.ToString();
							int customAttributeStringIndex = customAttributeString.IndexOf('(');
							if (customAttributeStringIndex != -1) {
								customAttributeString = customAttributeString.Substring(0, customAttributeStringIndex);
								string customAttributeName = customAttributeString;
								if (customAttributeName == Resources2.ResourceStrings.GetStringAt(21623)) {
									definition.modifiers |= ParameterDefinition.ParameterModifiers2.ParameterArray;
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Fills in a property: flags, return type, read-only or write-only marks, index parameters
		/// and the Default flag. Access and modifiers are then taken from the getter, or from the
		/// setter when there is no getter. When both accessors exist with different access, the
		/// property takes the larger flag value plus a marker naming the restricted accessor, and
		/// the restricted accessor's access is recorded as accessor flags.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void PopulateProperty(MethodSignatureDefinition definition, MemberInfo member) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19891));
			}
			if (member == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21548));
			}

			this.PopulateMemberBase(definition, member);

			PropertyInfo info = (PropertyInfo)member;
			definition.returnType = (info.PropertyType != null ? this.GetTypeReference(info.PropertyType) : null);

			MethodInfo getMethod = (info.CanRead ? info.GetGetMethod(true) : null);
			MethodInfo setMethod = (info.CanWrite ? info.GetSetMethod(true) : null);
			// Read-only and write-only depend only on which accessors exist, not on their access.
			if (info.CanRead && !info.CanWrite)
				definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.ReadOnly;
			if (info.CanWrite && !info.CanRead)
				definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.WriteOnly;

			ParameterInfo[] indexParameters = info.GetIndexParameters();
			if ((indexParameters != null) && (indexParameters.Length > 0)) {
				definition.parameters = new ParameterCollection();
				foreach (ParameterInfo parameterInfo in indexParameters) {
					var parameter = new ParameterDefinition();
					this.PopulateParameter(parameter, parameterInfo, definition, false);
					definition.parameters.Add(parameter);
				}
				definition.parameters.IsReadOnlyCore = true;
			}

			string defaultMemberName;
			// A property is the Default member when its name equals the override that
			// PopulateTypeInfo recorded for its declaring type.
			if ((info.DeclaringType != null) && (this.typeNameOverrides.TryGetValue(info.DeclaringType, out defaultMemberName)) && (definition.MemberName == defaultMemberName)) {
				definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Default;
			}

			if (getMethod != null) {
				definition.MemberFlags |= GetAttributesForMethodAccess(getMethod);
				if (getMethod.IsAbstract)
					definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Abstract;
				if (getMethod.IsFinal)
					definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Final;
				if (getMethod.IsStatic)
					definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Static;
				if (getMethod.IsVirtual)
					definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Virtual;
			}
			else if (setMethod != null) {
				definition.MemberFlags |= GetAttributesForMethodAccess(setMethod);
				if (setMethod.IsAbstract)
					definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Abstract;
				if (setMethod.IsFinal)
					definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Final;
				if (setMethod.IsStatic)
					definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Static;
				if (setMethod.IsVirtual)
					definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Virtual;
			}

			if ((getMethod != null) && (setMethod != null)) {
				TypeMemberDefinitionBase.TypeMemberFlags getAttribute = GetAttributesForMethodAccess(getMethod);
				TypeMemberDefinitionBase.TypeMemberFlags setAttribute = GetAttributesForMethodAccess(setMethod);
				if (getAttribute != setAttribute) {
					// Clears the Private, Assembly, Family and Public bits set above from the
					// getter, so that only the chosen access remains. The comparison that follows
					// uses the numeric flag values.
					definition.MemberFlags &= ~(TypeMemberDefinitionBase.TypeMemberFlags.Private | TypeMemberDefinitionBase.TypeMemberFlags.Assembly | TypeMemberDefinitionBase.TypeMemberFlags.Family | TypeMemberDefinitionBase.TypeMemberFlags.Public);
					TypeMemberDefinitionBase.TypeMemberFlags attribute;
					if (getAttribute < setAttribute) {
						definition.MemberFlags |= setAttribute | TypeMemberDefinitionBase.TypeMemberFlags.GetAccessorRestricted;
						attribute = getAttribute;
					}
					else {
						definition.MemberFlags |= getAttribute | TypeMemberDefinitionBase.TypeMemberFlags.SetAccessorRestricted;
						attribute = setAttribute;
					}

					// The lesser accessor's access becomes accessor flags. FamilyOrAssembly sets
					// both the assembly and the family accessor flags.
					switch (attribute) {
						case TypeMemberDefinitionBase.TypeMemberFlags.FamilyOrAssembly:
							definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.AssemblyAccessor | TypeMemberDefinitionBase.TypeMemberFlags.FamilyAccessor;
							break;
						case TypeMemberDefinitionBase.TypeMemberFlags.Family:
							definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.FamilyAccessor;
							break;
						case TypeMemberDefinitionBase.TypeMemberFlags.Assembly:
							definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.AssemblyAccessor;
							break;
						case TypeMemberDefinitionBase.TypeMemberFlags.Private:
							definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.PrivateAccessor;
							break;
					}
				}
			}
		}
		/// <summary>
		/// Sets the kind, access, generic, abstract and sealed flags, then scans custom attributes
		/// by name. Kind is tested in the order enum, interface, value type, delegate, class: enums
		/// are value types and delegates are classes, so the more specific tests must come first.
		/// Load failures while reading attributes are swallowed, and the flags set so far are kept.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void PopulateTypeInfo(TypeReferenceBase definition, Type contextType) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5721));
			}
			if (contextType == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21527));
			}

			if (contextType.IsSubclassOf(typeof(Enum)))
				definition.Attributes |= TypeReferenceBase.TypeFlags.EnumerationFlag;
			else if (contextType.IsInterface)
				definition.Attributes |= TypeReferenceBase.TypeFlags.InterfaceFlag;
			else if (contextType.IsValueType)
				definition.Attributes |= TypeReferenceBase.TypeFlags.StructureFlag;
			else if (contextType.IsSubclassOf(typeof(MulticastDelegate)))
				definition.Attributes |= TypeReferenceBase.TypeFlags.DelegateFlag;
			else if (contextType.IsClass)
				definition.Attributes |= TypeReferenceBase.TypeFlags.ClassFlag;
			// Top-level types are public or internal. Nested types map each nested visibility;
			// family-and-assembly and family-or-assembly both become family plus internal.
			if (contextType.IsPublic)
				definition.Attributes |= TypeReferenceBase.TypeFlags.AccessPublic;
			else if (!contextType.IsNested)
				definition.Attributes |= TypeReferenceBase.TypeFlags.AccessInternal;
			else if (contextType.IsNestedPrivate)
				definition.Attributes |= TypeReferenceBase.TypeFlags.AccessPrivate;
			else if (contextType.IsNestedAssembly)
				definition.Attributes |= TypeReferenceBase.TypeFlags.AccessInternal;
			else if (contextType.IsNestedFamily)
				definition.Attributes |= TypeReferenceBase.TypeFlags.AccessFamily;
			else if (contextType.IsNestedFamANDAssem || contextType.IsNestedFamORAssem)
				definition.Attributes |= (TypeReferenceBase.TypeFlags.AccessFamily | TypeReferenceBase.TypeFlags.AccessInternal);
			else if (contextType.IsNestedPublic)
				definition.Attributes |= TypeReferenceBase.TypeFlags.AccessPublic;
			if (contextType.IsGenericType)
				definition.Attributes |= TypeReferenceBase.TypeFlags.Generic;
			if (contextType.IsGenericTypeDefinition)
				definition.Attributes |= TypeReferenceBase.TypeFlags.GenericDefinition;
			if (contextType.IsAbstract)
				definition.Attributes |= TypeReferenceBase.TypeFlags.Abstract;
			if (contextType.IsSealed)
				definition.Attributes |= TypeReferenceBase.TypeFlags.Sealed;

			try {
				IList<CustomAttributeData> customAttributeList = System.Reflection.CustomAttributeData.GetCustomAttributes(contextType);
				if (customAttributeList != null) {
					foreach (CustomAttributeData customAttributeData in customAttributeList) {
						if (customAttributeData != null) {
							// An attribute is identified by the text before the first '(' of its
							// string form. Attributes whose string has no '(' are ignored.
							string customAttributeString = customAttributeData.ToString();
							int customAttributeStringIndex = customAttributeString.IndexOf('(');
							if (customAttributeStringIndex != -1) {
								customAttributeString = customAttributeString.Substring(0, customAttributeStringIndex);
								string customAttributeName = customAttributeString;
								if (customAttributeName == Resources2.ResourceStrings.GetStringAt(21660)) {
									definition.Attributes |= TypeReferenceBase.TypeFlags.Extension;
								}
								else if (customAttributeName == Resources2.ResourceStrings.GetStringAt(21745)) {
									// The first constructor argument selects Hidden for 1 and
									// Advanced for 2; any other value sets neither.
									if ((customAttributeData.ConstructorArguments != null) && (customAttributeData.ConstructorArguments.Count > 0)) {
										object stateValue = customAttributeData.ConstructorArguments[0].Value;
										if (1.Equals(stateValue))
											definition.Attributes |= TypeReferenceBase.TypeFlags.Hidden;
										else if (2.Equals(stateValue))
											definition.Attributes |= TypeReferenceBase.TypeFlags.Advanced;
									}
								}
								else if (customAttributeName == Resources2.ResourceStrings.GetStringAt(21810)) {
									definition.Attributes |= TypeReferenceBase.TypeFlags.Obsolete;
								}
								else if (customAttributeName == Resources2.ResourceStrings.GetStringAt(21847)) {
									if ((customAttributeData.ConstructorArguments != null) && (customAttributeData.ConstructorArguments.Count > 0)) {
										// A non-empty string argument is recorded as this type's
										// default-member name for PopulateProperty.
										string overrideName = customAttributeData.ConstructorArguments[0].Value as string;
										if (!string.IsNullOrEmpty(overrideName))
											this.typeNameOverrides[contextType] = overrideName;
									}
								}
								else if (customAttributeName == Resources2.ResourceStrings.GetStringAt(21904)) {
									definition.Attributes |= TypeReferenceBase.TypeFlags.Extension;
								}
							}
						}
					}
				}
			}
			catch (System.IO.FileLoadException) {
			}
			catch (FileNotFoundException) {
			}
			catch (TypeLoadException) {
			}
		}
		/// <summary>
		/// Fills in what every member shares: owning type, name, member kind, access and modifier
		/// flags, and flags from recognised attributes. Flags are combined with |=, so any flags
		/// already on the definition remain.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void PopulateMemberBase(TypeMemberDefinitionBase definition, MemberInfo member) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19891));
			}
			if (member == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21548));
			}

			// The owner is the declaring type's reference, or null when that reference is not an
			// ITypeDefinition.
			definition.OwningType = member.DeclaringType != null ? this.GetTypeReference(member.DeclaringType) as ITypeDefinition : null;
			definition.MemberName = member.Name;

			switch (member.MemberType) {
				case MemberTypes.Constructor:
					ConstructorInfo constructorMember = (ConstructorInfo)member;
					definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Constructor | GetAttributesForMethodAccess(constructorMember);
					if (constructorMember.IsStatic)
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Static;
					break;
				case MemberTypes.Event:
					EventInfo eventMember = (EventInfo)member;
					definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Event;
					MethodInfo anyAccessor = eventMember.GetAddMethod(true) ?? eventMember.GetRemoveMethod(true) ?? eventMember.GetRaiseMethod(true);
					if (anyAccessor != null) {
						definition.MemberFlags |= GetAttributesForMethodAccess(anyAccessor);
						if (anyAccessor.IsStatic)
							definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Static;
					}
					break;
				case MemberTypes.Field:
					FieldInfo fieldMember = (FieldInfo)member;
					definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Field;
					if (fieldMember.IsPublic)
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Public;
					else if (fieldMember.IsFamilyAndAssembly || fieldMember.IsFamilyOrAssembly) {
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.FamilyOrAssembly;
					}
					else if (fieldMember.IsFamily) {
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Family;
					}
					else if (fieldMember.IsAssembly) {
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Assembly;
					}
					else if (fieldMember.IsPrivate) {
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Private;
					}
					if (fieldMember.IsInitOnly)
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.ReadOnly;
					if (fieldMember.IsLiteral)
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Literal;
					if (fieldMember.IsStatic)
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Static;
					break;
				case MemberTypes.Method:
					MethodInfo methodMember = (MethodInfo)member;
					// A special-name method counts as an operator when its name starts with a
					// prefix from the resource table, compared ignoring case. Every other method
					// is marked Method.
					definition.MemberFlags |= (methodMember.IsSpecialName && methodMember.Name.StartsWith(Resources2.ResourceStrings.GetStringAt(21973), StringComparison.OrdinalIgnoreCase)) ? TypeMemberDefinitionBase.TypeMemberFlags.Operator : TypeMemberDefinitionBase.TypeMemberFlags.Method;
					definition.MemberFlags |= GetAttributesForMethodAccess(methodMember);
					if (methodMember.IsAbstract)
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Abstract;
					if (methodMember.IsFinal)
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Final;
					if (methodMember.IsGenericMethod)
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.GenericMethod;
					if (methodMember.IsGenericMethodDefinition)
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.GenericMethodDefinition;
					if (methodMember.IsStatic)
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Static;
					if (methodMember.IsVirtual)
						definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Virtual;
					break;
				case MemberTypes.Property:
					definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Property;
					break;
			}

			// Uses the same name test as PopulateTypeInfo, for a smaller set of attributes. A
			// TypeLoadException stops the scan, and the flags set so far are kept.
			try {
				IList<CustomAttributeData> customAttributeList = System.Reflection.CustomAttributeData.GetCustomAttributes(member);
				if (customAttributeList != null) {
					foreach (CustomAttributeData customAttributeData in customAttributeList) {
						if (customAttributeData != null) {
							string customAttributeString = customAttributeData.ToString();
							int customAttributeStringIndex = customAttributeString.IndexOf('(');
							if (customAttributeStringIndex != -1) {
								customAttributeString = customAttributeString.Substring(0, customAttributeStringIndex);
								string customAttributeName = customAttributeString;
								if (customAttributeName == Resources2.ResourceStrings.GetStringAt(21745)) {
									if ((customAttributeData.ConstructorArguments != null) && (customAttributeData.ConstructorArguments.Count > 0)) {
										object conditionValue = customAttributeData.ConstructorArguments[0].Value;
										if (1.Equals(conditionValue))
											definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Hidden;
										else if (2.Equals(conditionValue))
											definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Advanced;
									}
								}
								else if (customAttributeName == Resources2.ResourceStrings.GetStringAt(21810)) {
									definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Obsolete;
								}
								else if (customAttributeName == Resources2.ResourceStrings.GetStringAt(21904)) {
									definition.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Extension;
								}
							}
						}
					}
				}
			}
			catch (System.TypeLoadException) {
			}
		}
		/// <summary>
		/// Fills in a reference to a type outside the loaded set: type flags, its assembly's shared
		/// name, and a qualified name carrying the array and pointer ranks stripped in
		/// GetTypeReference.
		/// </summary>
		private void PopulateTypeReference(TypeReference definition, Type contextType, int[] arrayRanks, int pointerRank) {
			if (definition == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(5721));
			}
			if (contextType == null) {
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(21527));
			}

			this.PopulateTypeInfo(definition, contextType);

			if (contextType.Assembly != null)
				definition.assemblyName = this.GetAssemblyName(contextType.Assembly);
			definition.qualifiedName = CreateQualifiedName(contextType, arrayRanks, pointerRank);
		}

		/// <summary>
		/// Resets all per-load state. Read-only flags are lifted before each Clear because a
		/// finished load leaves these collections locked. If typeDefinitions is a list passed to
		/// LoadAssemblyDefinitions, that list is emptied too.
		/// </summary>
		private void ClearCaches() {
			this.assemblyNames.Clear();
			this.assemblyReferences.IsReadOnlyCore = false;
			this.assemblyReferences.Clear();
			this.typeNameOverrides.Clear();
			this.typeBuilders.Clear();
			this.typeDefinitions.Clear();
			this.typeReferenceCache.Clear();
			this.nameResolver = null;
			this.namespaces.IsReadOnlyCore = false;
			this.namespaces.Clear();
		}

		/// <summary>
		/// Key selectors for the reference sorts in LoadAssemblyReferences and
		/// AddAssemblyReferences.
		/// </summary>
		private static Version GetReflectionVersion(System.Reflection.AssemblyName assemblyName) {
			return assemblyName.Version;
		}

		private static string GetReflectionName(System.Reflection.AssemblyName assemblyName) {
			return assemblyName.Name;
		}

		private static Version GetVersion(IAssemblyName assemblyName) {
			return assemblyName.Version;
		}

		private static string GetName(IAssemblyName assemblyName) {
			return assemblyName.Name;
		}

		/// <summary>
		/// Sort keys for namespaces and types in BuildNamespaceDefinition; OrderBy compares these
		/// strings with the default comparer.
		/// </summary>
		private static string GetNamespaceName(NamespaceNode namespaceNode) {
			return namespaceNode.Name;
		}

		private static string GetTypeName(ITypeDefinition typeDefinition) {
			return typeDefinition.Name;
		}

		/// <summary>
		/// Filter that decides which types of the assembly get builders.
		/// </summary>
		private static bool IsLoadableType(Type type) {
			return IsTypeAccessible(type);
		}

		/// <summary>
		/// True for an instance constructor with no parameters; a null parameter list counts as
		/// empty.
		/// </summary>
		private static bool IsDefaultConstructor(ITypeMemberDefinition member) {
			if (member.Kind != TypeMemberDefinitionKind.Constructor)
				return false;
			if (member.IsStatic)
				return false;
			return (member.Parameters == null) || !member.Parameters.Any();
		}

		/// <summary>
		/// Orders members by name, comparing characters ordinally and therefore case-sensitively.
		/// </summary>
		private static int CompareMemberNames(ITypeMemberDefinition x, ITypeMemberDefinition y) {
			return string.Compare(x.Name, y.Name, StringComparison.Ordinal);
		}
	}
}
