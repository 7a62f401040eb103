/*
 * Presents several partial definitions of one type as a single type definition. Single-value
 * properties walk the partials in the order they were added and return the first non-null value.
 * Base types, members and nested types are instead built on first access by combining the items of
 * every partial. They are then cached until a partial is added or removed. Nested types that share
 * a name across partials are merged in turn, using the case sensitivity given to the constructor.
 * Every member locks the partial list, so adding or removing a partial cannot interleave with
 * building a cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;

namespace ReflectionModel
{
	internal partial class MergedTypeDefinition : TypeReferenceBase, IReflectionDefinition, ITypeReference, ITypeDefinition
	{
		/// <summary>
		/// A null cache field means the collection has not been built yet; ResetCachedCollections
		/// sets all three back to null.
		/// </summary>
		private TypeReferenceCache cachedBaseTypes;
		private bool isCaseSensitive;
		private TypeMemberCollection cachedMembers;
		private TypeDefinitionCollection cachedNestedTypes;
		/// <summary>
		/// Also used as the lock object for every member; its insertion order decides which partial
		/// supplies single-value properties such as Name.
		/// </summary>
		private List<ITypeDefinition> partialTypeDefinitions = new List<ITypeDefinition>();

		public MergedTypeDefinition(ITypeDefinition partialTypeDef1, ITypeDefinition partialTypeDef2, bool isCaseSensitive)
		{
			if (partialTypeDef1 == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(22505));
			if (partialTypeDef2 == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(22526));

			this.isCaseSensitive = isCaseSensitive;
			this.partialTypeDefinitions.Add(partialTypeDef1);
			this.partialTypeDefinitions.Add(partialTypeDef2);
			// ComputeFlags gets null here and after a removal, but the newly added partial in
			// AddPartialTypeDefinition.
			this.ComputeFlags(null);
		}

		/// <summary>
		/// Called only while the partial list is locked, so the next read of BaseTypes, Members or
		/// NestedTypes rebuilds from the current partials.
		/// </summary>
		private void ResetCachedCollections()
		{
			this.cachedBaseTypes = null;
			this.cachedMembers = null;
			this.cachedNestedTypes = null;
		}

		#region PartialTypeDefinition

		/// <summary>
		/// Returns the live list rather than a copy; changes made through it take no lock and do
		/// not clear the cached collections.
		/// </summary>
		public List<ITypeDefinition> PartialTypeDefinition
		{
			get
			{
				return this.partialTypeDefinitions;
			}
		}


		#endregion

		#region AssemblyName

		/// <summary>
		/// Returns the first partial whose assembly name is non-null, or null when none has one.
		/// </summary>
		public override IAssemblyName AssemblyName
		{
			get
			{
				lock (this.partialTypeDefinitions)
				{
					foreach (ITypeDefinition partial in this.partialTypeDefinitions)
					{
						if (partial.AssemblyName != null)
							return partial.AssemblyName;
					}
				}

				return null;
			}
		}

		#endregion

		#region BaseTypes

		/// <summary>
		/// Concatenates the base types of each partial in order, for example partial A with X and
		/// partial B with Y and Z yield X, Y, Z; a partial whose BaseTypes is null is skipped.
		/// </summary>
		public ITypeReferenceCollection BaseTypes
		{
			get
			{
				lock (this.partialTypeDefinitions)
				{
					if (this.cachedBaseTypes == null)
					{
						this.cachedBaseTypes = new TypeReferenceCache();

						foreach (ITypeDefinition partial in this.partialTypeDefinitions)
						{
							if (partial.BaseTypes != null)
							{
								foreach (ITypeReference baseTypeReference in partial.BaseTypes)
									this.cachedBaseTypes.Add(baseTypeReference);
							}
						}

						// Set once filling is finished, so the shared cached instance is handed
						// out read-only until the next reset.
						this.cachedBaseTypes.IsReadOnlyCore = true;
					}
					return this.cachedBaseTypes;
				}
			}
		}

		#endregion

		#region DeclaringType

		public ITypeDefinition DeclaringType
		{
			get
			{
				lock (this.partialTypeDefinitions)
				{
					foreach (ITypeDefinition partial in this.partialTypeDefinitions)
					{
						if (partial.DeclaringType != null)
							return partial.DeclaringType;
					}
				}

				return null;
			}
		}

		#endregion

		#region DocumentationComment

		public string DocumentationComment
		{
			get
			{
				lock (this.partialTypeDefinitions)
				{
					foreach (ITypeDefinition partial in this.partialTypeDefinitions)
					{
						string documentationComment = partial.DocumentationComment;
						// Unlike the name properties, an empty comment is skipped here as well as
						// a null one.
						if (!string.IsNullOrEmpty(documentationComment))
							return documentationComment;
					}
				}

				return null;
			}
		}

		#endregion

		#region FullName

		public string FullName
		{
			get
			{
				lock (this.partialTypeDefinitions)
				{
					foreach (ITypeDefinition partial in this.partialTypeDefinitions)
					{
						string fullName = partial.FullName;
						if (fullName != null)
							return fullName;
					}
				}

				return null;
			}
		}

		#endregion

		#region IsAnonymous

		/// <summary>
		/// A merged partial type is never reported as anonymous.
		/// </summary>
		public bool IsAnonymous
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region IsNested

		public bool IsNested
		{
			get
			{
				// Goes through DeclaringType, so it takes the lock and uses the first partial that
				// has a declaring type.
				return (this.DeclaringType != null);
			}
		}

		#endregion

		#region IsTypeDefinition

		public override bool IsTypeDefinition
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region Members

		public ITypeMemberDefinitionCollection Members
		{
			get
			{
				lock (this.partialTypeDefinitions)
				{
					if (this.cachedMembers == null)
					{
						this.cachedMembers = new TypeMemberCollection();

						foreach (ITypeDefinition partial in this.partialTypeDefinitions)
						{
							if (partial.Members != null)
							{
								foreach (ITypeMemberDefinition memberDef in partial.Members)
									this.cachedMembers.Add(memberDef);
							}
						}

						this.cachedMembers.IsReadOnlyCore = true;
					}
					return this.cachedMembers;
				}
			}
		}

		#endregion

		#region MergePartial

		/// <summary>
		/// A partial already in the list, as decided by List.Contains, is ignored; only a new one
		/// triggers ComputeFlags and a cache reset.
		/// </summary>
		public void AddPartialTypeDefinition(ITypeDefinition partial)
		{
			if (partial == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(22547));

			lock (this.partialTypeDefinitions)
			{
				if (!this.partialTypeDefinitions.Contains(partial))
				{
					this.partialTypeDefinitions.Add(partial);

					this.ComputeFlags(partial);
					this.ResetCachedCollections();
				}
			}
		}

		#endregion

		#region Name

		public override string Name
		{
			get
			{
				lock (this.partialTypeDefinitions)
				{
					foreach (ITypeDefinition partial in this.partialTypeDefinitions)
					{
						string name = partial.Name;
						if (name != null)
							return name;
					}
				}

				return null;
			}
		}

		#endregion

		#region Namespace

		public string Namespace
		{
			get
			{
				lock (this.partialTypeDefinitions)
				{
					foreach (ITypeDefinition partial in this.partialTypeDefinitions)
					{
						string name = partial.Namespace;
						if (name != null)
							return name;
					}
				}

				return null;
			}
		}

		#endregion

		#region NamespaceDeclaration

		public INamespaceDeclaration NamespaceDeclaration
		{
			get
			{
				lock (this.partialTypeDefinitions)
				{
					foreach (ITypeDefinition partial in this.partialTypeDefinitions)
					{
						INamespaceDeclaration name = partial.NamespaceDeclaration;
						if (name != null)
							return name;
					}
				}

				return null;
			}
		}

		#endregion

		#region NestedTypes

		public ITypeDefinitionCollection NestedTypes
		{
			get
			{
				lock (this.partialTypeDefinitions)
				{
					if (this.cachedNestedTypes == null)
					{
						this.cachedNestedTypes = new TypeDefinitionCollection();

						foreach (ITypeDefinition partial in this.partialTypeDefinitions)
						{
							if (partial.NestedTypes != null)
							{
								foreach (ITypeDefinition nestedTypeDef in partial.NestedTypes)
								{
									// Nested types are matched by name using the case sensitivity
									// of this type. If partials A and B both declare Inner, A's
									// Inner is inserted as is. B's Inner then finds it and
									// replaces it with a merged definition of the two. A third
									// partial's Inner would be added to that merged definition.
									ITypeDefinition existingNestedType = this.cachedNestedTypes[nestedTypeDef.Name, this.isCaseSensitive];
									if (existingNestedType != null)
									{
										MergedTypeDefinition existingNestedTypePartial = existingNestedType as MergedTypeDefinition;
										if (existingNestedTypePartial != null)
											existingNestedTypePartial.AddPartialTypeDefinition(nestedTypeDef);
										else
										{
											// The plain definition is removed and the merged one
											// inserted through the indexing methods, so later name
											// lookups find the merged entry.
											this.cachedNestedTypes.RemoveAndUnindex(existingNestedType);
											this.cachedNestedTypes.InsertAndIndex(new MergedTypeDefinition(existingNestedType, nestedTypeDef, this.isCaseSensitive));
										}
									}
									else
										this.cachedNestedTypes.InsertAndIndex(nestedTypeDef);
								}
							}
						}

						this.cachedNestedTypes.IsReadOnlyCore = true;
					}
					return this.cachedNestedTypes;
				}
			}
		}

		#endregion

		#region QualifiedName

		public override IQualifiedName QualifiedName
		{
			get
			{
				lock (this.partialTypeDefinitions)
				{
					foreach (ITypeDefinition partial in this.partialTypeDefinitions)
					{
						IQualifiedName name = partial.QualifiedName;
						if (name != null)
							return name;
					}
				}

				return null;
			}
		}

		#endregion

		#region ToString

		/// <summary>
		/// The text includes the full name and the number of partials currently held.
		/// </summary>
		public override string ToString()
		{
			lock (this.partialTypeDefinitions)
			{
				return string.Concat(new object[] {
					Resources2.ResourceStrings.GetStringAt(22568),
					this.FullName,
					Resources2.ResourceStrings.GetStringAt(4459),
					this.partialTypeDefinitions.Count,
					Resources2.ResourceStrings.GetStringAt(22609)
				});
			}
		}

		#endregion

		#region TypeParameters

		/// <summary>
		/// The loop returns on its first pass, so this is always the first partial's
		/// TypeParameters, even when that value is null; null is also returned when no partials
		/// exist.
		/// </summary>
		public ITypeParameterCollection TypeParameters
		{
			get
			{
				lock (this.partialTypeDefinitions)
				{
					foreach (ITypeDefinition partial in this.partialTypeDefinitions)
					{
						ITypeParameterCollection typeParams = partial.TypeParameters;
						return typeParams;
					}
				}

				return null;
			}
		}

		#endregion

		#region UnmergePartial

		/// <summary>
		/// Returns what now stands for the type: the sole remaining partial when one is left, null
		/// when none are left, and otherwise this instance. This also applies when the given
		/// partial was not in the list, in which case flags and caches are left untouched.
		/// </summary>
		public ITypeDefinition RemovePartialTypeDefinition(ITypeDefinition partial)
		{
			if (partial == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(22547));

			lock (this.partialTypeDefinitions)
			{
				if (this.partialTypeDefinitions.Remove(partial))
				{
					// Flags and caches are refreshed before the count checks, so this instance is
					// consistent even when the caller stops using it.
					this.ComputeFlags(null);
					this.ResetCachedCollections();

					if (this.partialTypeDefinitions.Count == 1)
						return this.partialTypeDefinitions[0];

					if (this.partialTypeDefinitions.Count == 0)
						return null;
				}
			}

			return this;
		}

		#endregion
	}
}
