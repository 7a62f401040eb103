/*
 * Maintains a namespace tree of top-level type definitions fed from source files. AddSourceFile
 * files each named, non-nested type under the namespace given by its Namespace string. Missing
 * namespace nodes are created along the way and registered both in the parent's children and in
 * the flat namespaces collection. A second type with the same name is combined with the first into
 * a MergedTypeDefinition, so partial declarations share one entry. RemoveSourceFile undoes this
 * type by type, unwinding merges, then prunes namespaces left with no children and no types.
 */
using System;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using Resources2;

namespace ReflectionModel
{
	internal class ReflectionIndex
	{
		private NamespaceDefinition globalNamespace;

		private bool isCaseSensitive;

		private NamespaceCollection namespaces;

		public ReflectionIndex(NamespaceDefinition globalNamespace, NamespaceCollection namespaces, bool isCaseSensitive)
		{
			if (globalNamespace == null)
			{
				throw new ArgumentNullException(ResourceStrings.GetStringAt(22749));
			}
			if (namespaces == null)
			{
				throw new ArgumentNullException(ResourceStrings.GetStringAt(22770));
			}
			this.globalNamespace = globalNamespace;
			this.namespaces = namespaces;
			this.isCaseSensitive = isCaseSensitive;
		}

		/// <summary>
		/// Walks from the global namespace, one segment of the name at a time. A null or empty name
		/// returns the global namespace. When create is false, a missing segment makes the result
		/// null. Example: for "A.B" with only A present and create true, A is found, then B is
		/// created with A's full name, the separator and B, registered, and returned.
		/// </summary>
		private NamespaceDefinition GetNamespace(string fullName, bool create)
		{
			NamespaceDefinition current = this.globalNamespace;
			if (!string.IsNullOrEmpty(fullName))
			{
				foreach (string name in fullName.Split(new char[]
				{
					'.'
				}))
				{
					NamespaceDefinition child = current.Children[name, this.isCaseSensitive] as NamespaceDefinition;
					if (child == null)
					{
						if (create)
						{
							string childFullName = ((!string.IsNullOrEmpty(current.FullName)) ? (current.FullName + ResourceStrings.GetStringAt(6231)) : string.Empty) + name;
							string childName = name;
							// Child collections key their entries by short name and start out
							// read-only to outside callers.
							NamespaceCollection childNamespaces = new NamespaceCollection(false);
							childNamespaces.IsReadOnlyCore = true;
							TypeDefinitionCollection childTypes = new TypeDefinitionCollection();
							childTypes.IsReadOnlyCore = true;
							child = new NamespaceDefinition(childFullName, childName, childNamespaces, childTypes);
							// The new node is attached and indexed only when the parent's children
							// are a NamespaceCollection.
							NamespaceCollection children = current.Children as NamespaceCollection;
							if (children != null)
							{
								children.RegisterNamespace(child);
								this.namespaces.RegisterNamespace(child);
							}
						}
					}
					current = child;
					if (current == null)
					{
						break;
					}
				}
			}
			return current;
		}

		/// <summary>
		/// Null, unnamed and nested types are ignored without error.
		/// </summary>
		private void AddTypeDefinition(ITypeDefinition typeDefinition)
		{
			if (typeDefinition == null)
			{
				return;
			}
			string name = typeDefinition.Name;
			if (name == null)
			{
				return;
			}
			if (typeDefinition.IsNested)
			{
				return;
			}
			bool create = true;
			NamespaceDefinition namespaceDefinition = this.GetNamespace(typeDefinition.Namespace, create);
			if (namespaceDefinition != null)
			{
				TypeDefinitionCollection types = namespaceDefinition.Types as TypeDefinitionCollection;
				if (types != null)
				{
					// Extension and module registration is done for each incoming part, before any
					// merging by name.
					if (typeDefinition.IsExtension)
					{
						namespaceDefinition.AddExtensionMethods(typeDefinition);
					}
					if (typeDefinition.IsStandardModule)
					{
						namespaceDefinition.AddStandardModule(typeDefinition);
					}
					ITypeDefinition existingType = types[typeDefinition.Name, this.isCaseSensitive];
					if (existingType != null)
					{
						// Example: adding C from one file and then another C replaces the first
						// entry with Merged(C1, C2). A third C is added to that merged entry in
						// place.
						MergedTypeDefinition mergedType = existingType as MergedTypeDefinition;
						if (mergedType != null)
						{
							mergedType.AddPartialTypeDefinition(typeDefinition);
							return;
						}
						types.RemoveAndUnindex(existingType);
						mergedType = new MergedTypeDefinition(existingType, typeDefinition, this.isCaseSensitive);
						types.InsertAndIndex(mergedType);
					}
					else
					{
						types.InsertAndIndex(typeDefinition);
					}
				}
			}
		}

		/// <summary>
		/// Recurses into each child before testing it, so a chain of empty namespaces collapses in
		/// one pass. It iterates backwards so removals do not shift unvisited indexes. The
		/// namespace passed in is never removed itself.
		/// </summary>
		private void RemoveEmptyNamespaces(INamespaceDefinition namespaceDefinition)
		{
			for (int i = namespaceDefinition.Children.Count - 1; i >= 0; i--)
			{
				INamespaceDefinition child = namespaceDefinition.Children[i];
				this.RemoveEmptyNamespaces(child);
				if (child.Children.Count + child.Types.Count == 0)
				{
					NamespaceCollection children = namespaceDefinition.Children as NamespaceCollection;
					if (children != null)
					{
						children.UnregisterNamespace(child);
						this.namespaces.UnregisterNamespace(child);
					}
				}
			}
		}

		private void RemoveTypeDefinition(ITypeDefinition typeDefinition)
		{
			if (typeDefinition == null)
			{
				return;
			}
			string name = typeDefinition.Name;
			if (name == null)
			{
				return;
			}
			if (typeDefinition.IsNested)
			{
				return;
			}
			// With create false, removal never builds namespace nodes.
			bool create = false;
			NamespaceDefinition namespaceDefinition = this.GetNamespace(typeDefinition.Namespace, create);
			if (namespaceDefinition != null)
			{
				TypeDefinitionCollection types = namespaceDefinition.Types as TypeDefinitionCollection;
				if (types != null)
				{
					ITypeDefinition existingType = types[typeDefinition.Name, this.isCaseSensitive];
					if (existingType != null)
					{
						// Extension and module entries are removed for the whole existing type,
						// then added back for whatever parts remain.
						if (existingType.IsExtension)
						{
							namespaceDefinition.RemoveExtensionMethods(existingType);
						}
						if (existingType.IsStandardModule)
						{
							namespaceDefinition.RemoveStandardModule(existingType);
						}
						MergedTypeDefinition mergedType = existingType as MergedTypeDefinition;
						if (mergedType != null)
						{
							// Three outcomes are handled. The same merged object stays in place, a
							// different type replaces it in the index, and null drops the entry.
							ITypeDefinition remainingType = mergedType.RemovePartialTypeDefinition(typeDefinition);
							if (remainingType != mergedType)
							{
								types.RemoveAndUnindex(mergedType);
								if (remainingType != null)
								{
									types.InsertAndIndex(remainingType);
								}
							}
							// The surviving parts re-register their extension and module entries.
							if (remainingType != null)
							{
								if (remainingType.IsExtension)
								{
									namespaceDefinition.AddExtensionMethods(remainingType);
								}
								if (remainingType.IsStandardModule)
								{
									namespaceDefinition.AddStandardModule(remainingType);
								}
							}
						}
						else if (existingType == typeDefinition)
						{
							types.RemoveAndUnindex(existingType);
						}
					}
				}
			}
		}

		public void AddSourceFile(ISourceFile sourceFile)
		{
			if (sourceFile == null)
			{
				throw new ArgumentNullException(ResourceStrings.GetStringAt(22787));
			}
			ITypeDefinitionCollection typeDefinitions = sourceFile.TypeDefinitions;
			if (typeDefinitions != null)
			{
				foreach (ITypeDefinition typeDefinition in typeDefinitions)
				{
					this.AddTypeDefinition(typeDefinition);
				}
			}
		}

		public void RemoveSourceFile(ISourceFile sourceFile)
		{
			if (sourceFile == null)
			{
				throw new ArgumentNullException(ResourceStrings.GetStringAt(22787));
			}
			ITypeDefinitionCollection typeDefinitions = sourceFile.TypeDefinitions;
			if (typeDefinitions != null)
			{
				foreach (ITypeDefinition typeDefinition in typeDefinitions)
				{
					this.RemoveTypeDefinition(typeDefinition);
				}
				// Pruning runs once, after all of the file's types have been removed.
				this.RemoveEmptyNamespaces(this.globalNamespace);
			}
		}
	}
}
