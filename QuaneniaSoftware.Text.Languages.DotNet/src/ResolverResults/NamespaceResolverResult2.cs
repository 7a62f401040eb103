using System;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using ReflectionModel;



namespace ResolverResults
{

    /// <summary>
    /// Represents a namespace resolver result.
    /// </summary>
    internal class NamespaceResolverResult2 : ResolverResultBase, IResolverResult, INamespaceResolverResult
    {
		private INamespaceDefinitionCollection definitions;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="NamespaceResolverResult2"/> class.
		/// </summary>
		public NamespaceResolverResult2(INamespaceDefinition namespaceDef) {
			if (namespaceDef == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(24233));
			// The collection always starts with exactly one definition, the non-null one passed
			// in.
			Definitions = new NamespaceCollection(true);
			Definitions.Add(namespaceDef);
		}

		#endregion


		/// <summary>
		/// Gets the collection of definitions that refer to a namespace.
		/// </summary>
		public INamespaceDefinitionCollection Definitions {
			get {
				return definitions;
			}
			private set {
				definitions = value;
			}
		}

		/// <summary>
		/// Gets the name of the item.
		/// </summary>
		public override string Name {
			get {
				// Name, FullName and ToString skip null entries, so a null definition in the
				// collection never leads to a null dereference here.
				foreach (INamespaceDefinition item in Definitions) {
					if (item != null)
						return item.Name;
				}
				// Reached only when every definition in the collection is null.
				return null;
			}
		}

		/// <summary>
		/// Gets the full name of the first namespace definition.
		/// </summary>
		public string FullName {
			get {
				foreach (INamespaceDefinition item in Definitions) {
					if (item != null)
						return item.FullName;
				}
				return null;
			}
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString() {
			int count = 0;
			string name = FullName;
			foreach (INamespaceDefinition item in Definitions) {
				if (item != null)
					if (item.Types != null)
						count += item.Types.Count;
			}
			// When FullName is null or empty a fixed placeholder string is shown instead; count is
			// the sum of Types across all non-null definitions, so two namespaces with 3 and 4
			// types show 7.
			return Resources2.ResourceStrings.GetStringAt(24250) + (!(string.IsNullOrEmpty(name)) ? name : Resources2.ResourceStrings.GetStringAt(22684)) + Resources2.ResourceStrings.GetStringAt(4459) + count + Resources2.ResourceStrings.GetStringAt(4464);
		}

		/// <summary>
		/// Gets the type returned by the resolver.
		/// </summary>
		public override ITypeReference Type {
			get {
				// A namespace has no type, so this is always null and TypeIsInstance is always
				// false.
				return null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether <see cref="Type"/> refers to the defined type or an instance of that type.
		/// </summary>
		public override bool TypeIsInstance {
			get {
				return false;
			}
		}
    }

}
