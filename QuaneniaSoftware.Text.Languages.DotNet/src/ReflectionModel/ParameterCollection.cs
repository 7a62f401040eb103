using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel
{
	/// <summary>
	/// Parameter collection that answers name lookups from two lazily built dictionaries, one keyed
	/// by exact name and one by upper-invariant name.
	/// </summary>
	internal class ParameterCollection : SimpleSynchronizedCollection<IParameterDefinition>, IParameterDefinitionCollection
	{


		private IDictionary<string, IParameterDefinition> caseInsensitiveDictionary;
		private IDictionary<string, IParameterDefinition> caseSensitiveDictionary;

		/// <summary>
		/// Returns a read-only instance of the collection.
		/// </summary>
		public static readonly IParameterDefinitionCollection EmptyCollection =
			new ParameterCollection() { IsReadOnlyCore = true };
		

		private IDictionary<string, IParameterDefinition> GetDictionary(bool caseSensitive)
		{
			// Each dictionary is built once from the items present at that moment and is not
			// rebuilt when items are added or removed later.
			var result = caseSensitive ? this.caseSensitiveDictionary : this.caseInsensitiveDictionary;
			
			if (result == null)
			{
				result = new Dictionary<string, IParameterDefinition>();
				
				foreach (var item in this)
				{
					// Unnamed parameters are skipped; for duplicate names the later item
					// overwrites the earlier, so the last one wins.
					if (item.Name != null)
						result[caseSensitive ? item.Name : item.Name.ToUpperInvariant()] = item;
				}
				
				if (caseSensitive)
					this.caseSensitiveDictionary = result;
				else
					this.caseInsensitiveDictionary = result;
			}

			return result;
		}
		
		internal bool IsReadOnlyCore { get; set; }
		
		/// <summary>
		/// Gets a value indicating whether the collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return IsReadOnlyCore; }
		}
		
		/// <summary>
		/// Gets the item for the specified name.
		/// </summary>
		/// <param name="name">The name of the item to retrieve.</param>
		/// <param name="caseSensitive"><see langword="true"/> to compare names with case sensitivity; otherwise <see langword="false"/>.</param>
		/// <value>The item for the specified name.</value>
		public IParameterDefinition this[
			string name, bool caseSensitive]
		{
			get
			{
				// Precondition check
				if (name == null)
					throw new System.ArgumentNullException(Resources2.ResourceStrings.GetStringAt(13256));

				// Automatically convert to uppercase for case-insensitivity
				if (!caseSensitive)
					name = name.ToUpperInvariant();
				
				// The key was already uppercased above, matching how the case-insensitive
				// dictionary was filled.
				var dictionary = this.GetDictionary(caseSensitive);

				IParameterDefinition parameter;
				if (dictionary.TryGetValue(name, out parameter))
					return parameter;

				// A missing name yields null rather than throwing.
				return null;
			}
		}
		
	}
}
