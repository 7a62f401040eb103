/*
 * Holds namespace definitions in a synchronized list and answers name lookups through two
 * dictionaries that are built only when first needed: one keyed by the exact name, one by the
 * upper-invariant name. The key is FullName or Name, chosen by the useFullNames flag fixed at
 * construction. GetLookup builds a dictionary from the list on the first lookup in each case mode
 * and caches it. RegisterNamespace and UnregisterNamespace then keep any already-built dictionary
 * in step with list changes. The indexer and both mutators lock on the ICollection SyncRoot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Utility;
using Resources2;

namespace ReflectionModel
{
	internal class NamespaceCollection : SimpleSynchronizedCollection<INamespaceDefinition>, INamespaceDefinitionCollection, IObservableCollection<INamespaceDefinition>, IList<INamespaceDefinition>, ICollection<INamespaceDefinition>, IEnumerable<INamespaceDefinition>, IEnumerable
	{
		/// <summary>
		/// Null until the first case-insensitive lookup; keys are upper-invariant names, so
		/// "Collections" is stored as "COLLECTIONS".
		/// </summary>
		private IDictionary<string, INamespaceDefinition> caseInsensitiveLookup;

		private IDictionary<string, INamespaceDefinition> caseSensitiveLookup;

		private bool useFullNames;

		/// <summary>
		/// Backs IsReadOnly; the register and unregister methods clear it temporarily and restore
		/// the saved value.
		/// </summary>
		private bool isReadOnlyCore;

		public NamespaceCollection(bool useFullNames)
		{
			this.useFullNames = useFullNames;
		}

		internal void RegisterNamespace(INamespaceDefinition namespaceDefinition)
		{
			if (namespaceDefinition == null)
			{
				throw new ArgumentNullException(ResourceStrings.GetStringAt(22740));
			}
			lock (((global::System.Collections.ICollection)this).SyncRoot)
			{
				// IsReadOnly reports this flag, so it is saved, cleared for the base insert, and
				// restored at the end.
				bool isReadOnlyCore = this.IsReadOnlyCore;
				this.IsReadOnlyCore = false;
				base.Insert(0, namespaceDefinition);
				if (!this.useFullNames)
				{
					if (namespaceDefinition.Name != null)
					{
						// Only dictionaries already built are updated; a null one is later built
						// from the list and will include this entry anyway.
						if (this.caseInsensitiveLookup != null)
						{
							this.caseInsensitiveLookup[namespaceDefinition.Name.ToUpperInvariant()] = namespaceDefinition;
						}
						if (this.caseSensitiveLookup != null)
						{
							this.caseSensitiveLookup[namespaceDefinition.Name] = namespaceDefinition;
						}
					}
				}
				else if (namespaceDefinition.FullName != null)
				{
					if (this.caseInsensitiveLookup != null)
					{
						this.caseInsensitiveLookup[namespaceDefinition.FullName.ToUpperInvariant()] = namespaceDefinition;
					}
					if (this.caseSensitiveLookup != null)
					{
						this.caseSensitiveLookup[namespaceDefinition.FullName] = namespaceDefinition;
					}
				}
				this.IsReadOnlyCore = isReadOnlyCore;
			}
		}

		/// <summary>
		/// Returns the cached dictionary for the requested mode, or builds it by walking the list.
		/// Entries whose key property is null are skipped, and a later entry with the same key
		/// overwrites an earlier one. The result is stored so later lookups in that mode reuse it.
		/// </summary>
		private IDictionary<string, INamespaceDefinition> GetLookup(bool caseSensitive)
		{
			if (caseSensitive)
			{
				if (this.caseSensitiveLookup != null)
				{
					return this.caseSensitiveLookup;
				}
			}
			else if (this.caseInsensitiveLookup != null)
			{
				return this.caseInsensitiveLookup;
			}
			Dictionary<string, INamespaceDefinition> dictionary = new Dictionary<string, INamespaceDefinition>();
			// Enumerates the list, so the caller must already hold the SyncRoot lock, as the
			// indexer does.
			foreach (INamespaceDefinition namespaceDefinition in this)
			{
				if (!this.useFullNames)
				{
					if (namespaceDefinition.Name != null)
					{
						dictionary[(!caseSensitive) ? namespaceDefinition.Name.ToUpperInvariant() : namespaceDefinition.Name] = namespaceDefinition;
					}
				}
				else if (namespaceDefinition.FullName != null)
				{
					dictionary[(!caseSensitive) ? namespaceDefinition.FullName.ToUpperInvariant() : namespaceDefinition.FullName] = namespaceDefinition;
				}
			}
			if (caseSensitive)
			{
				this.caseSensitiveLookup = dictionary;
			}
			else
			{
				this.caseInsensitiveLookup = dictionary;
			}
			return dictionary;
		}

		internal bool IsReadOnlyCore
		{
			get
			{
				return this.isReadOnlyCore;
			}
			set
			{
				this.isReadOnlyCore = value;
			}
		}

		internal void UnregisterNamespace(INamespaceDefinition namespaceDefinition)
		{
			if (namespaceDefinition == null)
			{
				throw new ArgumentNullException(ResourceStrings.GetStringAt(22740));
			}
			lock (((global::System.Collections.ICollection)this).SyncRoot)
			{
				bool isReadOnlyCore = this.IsReadOnlyCore;
				this.IsReadOnlyCore = false;
				// The dictionaries are touched only when the item was actually in the list.
				if (base.Remove(namespaceDefinition))
				{
					if (!this.useFullNames)
					{
						if (namespaceDefinition.Name != null)
						{
							if (this.caseInsensitiveLookup != null)
							{
								this.caseInsensitiveLookup.Remove(namespaceDefinition.Name.ToUpperInvariant());
							}
							if (this.caseSensitiveLookup != null)
							{
								this.caseSensitiveLookup.Remove(namespaceDefinition.Name);
							}
						}
					}
					else if (namespaceDefinition.FullName != null)
					{
						if (this.caseInsensitiveLookup != null)
						{
							this.caseInsensitiveLookup.Remove(namespaceDefinition.FullName.ToUpperInvariant());
						}
						if (this.caseSensitiveLookup != null)
						{
							this.caseSensitiveLookup.Remove(namespaceDefinition.FullName);
						}
					}
				}
				this.IsReadOnlyCore = isReadOnlyCore;
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				return this.IsReadOnlyCore;
			}
		}

		/// <summary>
		/// Returns null instead of throwing when no entry matches; only a null name throws.
		/// </summary>
		public INamespaceDefinition this[string name, bool caseSensitive]
		{
			get
			{
				if (name == null)
				{
					throw new ArgumentNullException(ResourceStrings.GetStringAt(13256));
				}
				lock (((global::System.Collections.ICollection)this).SyncRoot)
				{
					IDictionary<string, INamespaceDefinition> dictionary = this.GetLookup(caseSensitive);
					// Case-insensitive keys were stored upper-invariant, so the query is converted
					// the same way before the lookup.
					if (!caseSensitive)
					{
						name = name.ToUpperInvariant();
					}
					INamespaceDefinition result;
					INamespaceDefinition namespaceDefinition;
					if (dictionary.TryGetValue(name, out namespaceDefinition))
					{
						result = namespaceDefinition;
					}
					else
					{
						result = null;
					}
					return result;
				}
			}
		}

		bool ICollection<INamespaceDefinition>.IsReadOnly
		{
			get
			{
				return ((SimpleObservableCollection<INamespaceDefinition>)this).IsReadOnly;
			}
		}
	}
}
