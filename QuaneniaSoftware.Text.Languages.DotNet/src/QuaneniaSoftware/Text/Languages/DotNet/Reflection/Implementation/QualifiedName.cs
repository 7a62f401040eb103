using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using ReflectionModel;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation {

	/// <summary>
	/// Represents an <see cref="QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName">IQualifiedName</see> implementation.
	/// </summary>
	/// <remarks>
	/// This class is immutable and thus thread-safe.
	/// </remarks>
	public class QualifiedName : IQualifiedName {

		/// <summary>
		/// An empty IQualifiedName array.
		/// </summary>
		internal static readonly IQualifiedName[] EmptyTypeArguments = new IQualifiedName[0];

		/// <summary>
		/// An empty int array.
		/// </summary>
		private static readonly int[] emptyIntegers = new int[0];

		/// <summary>
		/// Initializes a new instance of the <see cref="QualifiedName"/> class.
		/// </summary>
		/// <param name="alias">The specifying alias in an extern alias directive.</param>
		/// <param name="isGlobal">If <see langword="true"/>, indicates this is a global namespace member name denoted by leading global :: notation.</param>
		/// <param name="identifiers">The individaual identifiers in the name.</param>
		public QualifiedName(string alias, bool isGlobal, params ISimpleName[] identifiers)
			: this(alias, isGlobal, null, 0, identifiers){ }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="QualifiedName"/> class.
		/// </summary>
		/// <param name="alias">The specifying alias in an extern alias directive.</param>
		/// <param name="isGlobal">If <see langword="true"/>, indicates this is a global namespace member name denoted by leading global :: notation.</param>
		/// <param name="arrayRankSpecifiers">An array specifying the various dimensions of any array.</param>
		/// <param name="pointerLevel">The number of levels of indirection.</param>
		/// <param name="identifiers">The individaual identifiers in the name.</param>
		/// <exception cref="ArgumentNullException"><paramref name="identifiers"/> is <see langword="null"/> or empty.</exception>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "pointer")]
		public QualifiedName(string alias, bool isGlobal, int[] arrayRankSpecifiers, int pointerLevel, params ISimpleName[] identifiers) {
			// A name needs at least one identifier: HasIdentifiers, GetHashCode and ToString read
			// Identifiers without a null check, and MapQualifiedName reads Identifiers[0].
			if ((identifiers == null) || (identifiers.Length == 0))
				throw new ArgumentNullException("simpleNames");

			this.Alias = alias;
			this.IsGlobal = isGlobal;
			// A null rank list becomes the shared empty array, so HasArrayRankSpecifiers and
			// ToString can take Count and enumerate without a null check.
			this.ArrayRankSpecifiers = ((arrayRankSpecifiers == null) ? emptyIntegers : arrayRankSpecifiers);
			this.PointerLevel = pointerLevel;

			// The caller's array is stored as given, not copied, so changing it afterwards also
			// changes this name.
			this.Identifiers = identifiers;

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QualifiedName"/> class.
		/// </summary>
		/// <param name="qualifiedName">An <see cref="QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName">IQualifiedName</see> to create a copy of and append to.</param>
		/// <param name="identifierToAppend">The identifier to append.</param>
		/// <exception cref="ArgumentNullException"><paramref name="qualifiedName"/> is <see langword="null"/>.</exception>
		internal QualifiedName(IQualifiedName qualifiedName, ISimpleName identifierToAppend) {
			if (qualifiedName == null) throw new ArgumentNullException("qualifiedName");

			this.Alias = qualifiedName.Alias;
			// The source's rank list is shared rather than copied; only the identifiers are cloned
			// below.
			this.ArrayRankSpecifiers = (IList<int>)qualifiedName.ArrayRankSpecifiers ?? emptyIntegers;
			this.IsGlobal = qualifiedName.IsGlobal;
			this.PointerLevel = qualifiedName.PointerLevel;

			// Each identifier is cloned so the new name shares no simple-name instances with the
			// source. A source with no identifiers gives an empty list here, and this constructor
			// does not reject that.
			List<ISimpleName> identifierList = new List<ISimpleName>();
            IList<ISimpleName> names = qualifiedName.Identifiers;
			if (names != null)
				foreach (ISimpleName simpleName in names)
					identifierList.Add(simpleName.Clone());

			// A null identifier appends nothing, which makes this constructor a plain deep copy;
			// Clone relies on that.
			if (identifierToAppend != null)
				identifierList.Add(identifierToAppend);

			this.Identifiers = identifierList.ToArray();

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QualifiedName"/> class.
		/// </summary>
		/// <param name="qualifiedName">An <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName">ast.Implementation.QualifiedName</see> to create a copy of.</param>
		/// <exception cref="ArgumentNullException"><paramref name="qualifiedName"/> is <see langword="null"/>.</exception>
        public QualifiedName(QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName qualifiedName) {
            if (qualifiedName == null) throw new ArgumentNullException("qualifiedName");

            this.Alias = qualifiedName.Alias;
            // Because ?? binds tighter than ?:, the fallback reads as (null ?? emptyIntegers), so
            // a null source still yields the empty array.
            this.ArrayRankSpecifiers = qualifiedName.ArrayRankSpecifiers != null ? qualifiedName.ArrayRankSpecifiers.ToArray() : null ?? emptyIntegers;
            this.IsGlobal = qualifiedName.IsGlobal;
            this.PointerLevel = qualifiedName.PointerLevel;

            List<ISimpleName> identifierList = new List<ISimpleName>();
            // Each AST identifier becomes a reflection SimpleName, which in turn converts its own
            // type arguments, so the whole tree is rebuilt in reflection types.
            if (qualifiedName.HasIdentifiers) {
                foreach (QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.SimpleName identifier in qualifiedName.Identifiers) {
                    identifierList.Add(new Reflection.Implementation.SimpleName(identifier));
                }
            }
            
            this.Identifiers = identifierList.ToArray();
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="QualifiedName"/> class and replaces a simple name with a sub-qualified name found in the specified mappings.
		/// </summary>
		/// <param name="qualifiedName">An <see cref="QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName">IQualifiedName</see> to create a copy of.</param>
		/// <param name="mappings">A dictionary of <see cref="TypeArgumentInfo"/> mappings to return a new <see cref="IQualifiedName">IQualifiedName</see> for.</param>
		/// <param name="isCaseSensitive">If <see langword="true"/>, the qualified name mappings are case-sensitive.</param>
		/// <exception cref="ArgumentNullException"><paramref name="qualifiedName"/> or <paramref name="mappings"/> is <see langword="null"/>.</exception>
		internal QualifiedName(IQualifiedName qualifiedName, IDictionary<string, TypeArgumentInfo> mappings, bool isCaseSensitive) {
			if (qualifiedName == null) throw new ArgumentNullException("qualifiedName");
			if (mappings == null) throw new ArgumentNullException("mappings");

            this.Alias = qualifiedName.Alias;
            this.ArrayRankSpecifiers = qualifiedName.ArrayRankSpecifiers ?? (IList<int>)emptyIntegers;
            this.IsGlobal = qualifiedName.IsGlobal;
            this.PointerLevel = qualifiedName.PointerLevel;

            // Each identifier is rebuilt through the mapping SimpleName constructor, so mapped
            // placeholders are swapped at every type-argument depth, while the identifier texts
            // stay the same.
            List<ISimpleName> identifierList = new List<ISimpleName>();
            if (qualifiedName.Identifiers != null) {
                foreach (ISimpleName identifier in qualifiedName.Identifiers) {
                    identifierList.Add(new Reflection.Implementation.SimpleName(identifier, mappings, isCaseSensitive));
                }
            }

            this.Identifiers = identifierList.ToArray();
        }

		/// <summary>
		/// Determines if the qualified name or its type arguments contain a reference that can be resolved.
		/// </summary>
		/// <param name="qualifiedName">The type ref.</param>
		/// <param name="mappings">The mappings.</param>
		/// <param name="isCaseSensitive">If <see langword="true"/>, the qualified name mappings are case-sensitive.</param>
		/// <returns>If <see langword="true"/>, the type reference was found. Otherwise, <see langword="false"/>.</returns>
		private static bool ContainsResolvableTypeArgument(IQualifiedName qualifiedName, IDictionary<string, TypeArgumentInfo> mappings, bool isCaseSensitive) {
			if (qualifiedName == null) throw new ArgumentNullException("qualifiedName");

			// A name that is itself a single mapped placeholder counts as resolvable before any
			// type argument is searched.
			if (IsMapped(qualifiedName, mappings, isCaseSensitive))
				return true;

			// This search recurses into every type argument of every identifier and stops at the
			// first one that maps. For example, List<Dictionary<K, T>> is found through T when T
			// is mapped.
			if (mappings != null) {
				if (qualifiedName.Identifiers != null)
					foreach (ISimpleName name in qualifiedName.Identifiers)
						if ((name != null) && (name.TypeArguments != null))
							foreach (IQualifiedName typeArgument in name.TypeArguments)
								if ((typeArgument != null) && ContainsResolvableTypeArgument(typeArgument, mappings, isCaseSensitive))
									return true;
			}

			return false;
		}

		/// <summary>
		/// Gets any resolvable type argument in the qualified name.
		/// </summary>
		/// <param name="qualifiedName">The type ref.</param>
		/// <param name="mappings">The mappings.</param>
		/// <param name="isCaseSensitive">If <see langword="true"/>, the qualified name mappings are case-sensitive.</param>
		/// <returns>A value or <see langword="null"/> if not found.</returns>
		internal static IQualifiedName MapQualifiedName(IQualifiedName qualifiedName, IDictionary<string, TypeArgumentInfo> mappings, bool isCaseSensitive) {
			if (qualifiedName == null) throw new ArgumentNullException("qualifiedName");
			if (mappings == null) throw new ArgumentNullException("mappings");

			// When nothing can be resolved, the same instance is returned rather than a copy, so
			// callers can test for reference equality to see that nothing changed.
			if (!ContainsResolvableTypeArgument(qualifiedName, mappings, isCaseSensitive))
				return qualifiedName;

			if (IsMapped(qualifiedName, mappings, isCaseSensitive)) {
				// The lookup key is upper-cased when case is ignored. The mapping dictionary must
				// therefore hold upper-case keys in that mode, matching FindFirstMapping.
				string alias = (isCaseSensitive ? qualifiedName.Identifiers[0].Text : qualifiedName.Identifiers[0].Text.ToUpperInvariant());
				TypeArgumentInfo mapping = mappings[alias];

				// The placeholder's ranks are added after the mapped type's ranks. For example,
				// T[] with T mapped to int[,] gives ranks [2, 1] and prints "int[,][]".
				if (qualifiedName.HasArrayRankSpecifiers) {
					// The mapped name is copied first so that setting its ranks does not alter the
					// instance held in the mapping table.
					QualifiedName returnValue = new QualifiedName(mapping.QualifiedName, null);
					List<int> arrayRankSpecifiers = new List<int>(mapping.QualifiedName.ArrayRankSpecifiers);
					arrayRankSpecifiers.AddRange(qualifiedName.ArrayRankSpecifiers);
					returnValue.ArrayRankSpecifiers = arrayRankSpecifiers;
					return returnValue;
				}
				else
					return mapping.QualifiedName;
			}
			else
				return new QualifiedName(qualifiedName, mappings, isCaseSensitive);
		}

		/// <summary>
		/// Gets a <see cref="TypeArgumentInfo"/> for the specified name.
		/// </summary>
		/// <param name="qualifiedName">The type ref.</param>
		/// <param name="mappings">The mappings.</param>
		/// <param name="isCaseSensitive">If <see langword="true"/>, the qualified name mappings are case-sensitive.</param>
		/// <returns>A value.</returns>
		internal static TypeArgumentInfo FindFirstMapping(IQualifiedName qualifiedName, IDictionary<string, TypeArgumentInfo> mappings, bool isCaseSensitive) {
			// Only a name with a single identifier can be a placeholder. A qualified name such as
			// A.T never maps, even when T is a key.
			if ((mappings != null) && (qualifiedName.Identifiers != null) && (qualifiedName.Identifiers.Count == 1)) {
				ISimpleName simpleName = qualifiedName.Identifiers[0];
				// A generic identifier such as T<int> is never treated as a placeholder, and
				// neither is an empty text.
				if ((simpleName != null) && ((simpleName.TypeArguments == null) || (simpleName.TypeArguments.Count == 0)) && (string.IsNullOrEmpty(simpleName.Text) == false)) {
					// When matching ignores case, keys are compared in upper-case invariant form,
					// so the dictionary has to be built with keys in that same form.
					string alias = (isCaseSensitive ? simpleName.Text : simpleName.Text.ToUpperInvariant());
					TypeArgumentInfo mapping;
					if (mappings.TryGetValue(alias, out mapping))
						return mapping;
				}
			}

			return null;
		}

		/// <summary>
		/// Determines if the simple name is matching.
		/// </summary>
		/// <param name="qualifiedName">The type ref.</param>
		/// <param name="mappings">The mappings.</param>
		/// <param name="isCaseSensitive">If <see langword="true"/>, the qualified name mappings are case-sensitive.</param>
		/// <returns>If <see langword="true"/>, the simple name is matching. Otherwise, <see langword="false"/>.</returns>
		internal static bool IsMapped(IQualifiedName qualifiedName, IDictionary<string, TypeArgumentInfo> mappings, bool isCaseSensitive) {
			return (FindFirstMapping(qualifiedName, mappings, isCaseSensitive) != null);
		}

		#region Alias Property
		private string alias;

		/// <summary>
		/// Gets the specifying alias in an extern alias directive.
		/// </summary>
		public string Alias {
			get { return this.alias; }
			private set { this.alias = value; }
		}
		#endregion

		#region ArrayRankSpecifiers Property
		private IList<int> arrayRankSpecifiers;

		/// <summary>
		/// Gets an array specifying the various dimensions of any array.
		/// </summary>
		/// <value>
		/// An array or empty array if empty.
		/// </value>
		public IList<int> ArrayRankSpecifiers {
			get { return this.arrayRankSpecifiers; }
			private set { this.arrayRankSpecifiers = value; }
		}
		#endregion

		/// <summary>
		/// Creates an identical copy of the reference.
		/// </summary>
		/// <returns>A copy of the reference.</returns>
		public IQualifiedName Clone() {
			return new QualifiedName(this, null);
		}

		/// <summary>
		/// Determines whether the specified <see cref="Object"/> is equal to the current <see cref="Object"/>.
		/// </summary>
		/// <param name="obj">The <see cref="Object"/> to compare with the current <see cref="Object"/>.</param>
		/// <returns>
		/// <see langword="true"/> if the specified <see cref="Object"/> is equal to the current <see cref="Object"/>; otherwise, <see langword="false"/>.
		/// </returns>
		public override bool Equals(object obj) {
			IQualifiedName that = obj as IQualifiedName;
			if (that != null) {
				// Identifiers are compared in order and must match in count, so A.B and B.A are
				// never equal, although they hash the same.
				if ((this.Identifiers == null) || (that.Identifiers == null) || (this.Identifiers.Count != that.Identifiers.Count)) return false;

				int count = this.Identifiers.Count;
				for (int index = (count - 1); index >= 0; index--) {
					if ((this.Identifiers[index] == null) || (this.Identifiers[index].Equals((object)that.Identifiers[index]) == false)) return false;
				}

				// Alias is compared with ordinal string equality, so a null alias and an empty
				// alias are not equal.
				if ((this.Alias != that.Alias) || (this.IsGlobal != that.IsGlobal) || (this.PointerLevel != that.PointerLevel)) return false;
				// Only the other name's rank list is checked for null, because this instance
				// always has a list set by its constructors.
				if ((that.ArrayRankSpecifiers == null) || (this.ArrayRankSpecifiers.Count != that.ArrayRankSpecifiers.Count)) return false;

				count = this.ArrayRankSpecifiers.Count;
				for (int index = (count - 1); index >= 0; index--)
					if (this.ArrayRankSpecifiers[index] != that.ArrayRankSpecifiers[index])
						return false;

				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Serves as a hash function for a particular type, suitable for use in hashing algorithms and data structures like a
		/// hash table.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="Object"/>.
		/// </returns>
		public override int GetHashCode() {
			// XOR of the identifier hashes ignores order, ranks, pointer level, alias and type
			// arguments. Names that Equals tells apart can collide, but equal names always hash
			// the same.
			int hashCode = 0;

			// Identifiers is assumed non-null here; the public constructor makes sure of that.
			foreach (ISimpleName simpleName in this.Identifiers)
				if (simpleName != null)
					hashCode ^= simpleName.GetHashCode();

			return hashCode;
		}

		/// <summary>
		/// Gets a value indicating whether this instance has array rank specifiers.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if this instance has array rank specifiers; otherwise, <see langword="false"/>.
		/// </value>
		public bool HasArrayRankSpecifiers {
			get { return (this.ArrayRankSpecifiers.Count > 0); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has identifiers.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if this instance has identifiers; otherwise, <see langword="false"/>.
		/// </value>
		public bool HasIdentifiers {
			get { return (this.Identifiers.Count > 0); }
		}

		#region Identifiers Property
		private IList<ISimpleName> identifiers;

		/// <summary>
		/// Gets the individaual identifiers in the name.
		/// </summary>
		/// <value>
		/// A <see cref="IList{ISimpleName}">IList&lt;ISimpleName&gt;</see> or <see langword="null"/> if none.
		/// </value>
		public IList<ISimpleName> Identifiers {
			get { return this.identifiers; }
			private set { this.identifiers = value; }
		}
		#endregion

		#region IsGlobal Property
		private bool isGlobal;

		/// <summary>
		/// Gets a value indicating whether this instance is global.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if this instance is global; otherwise, <see langword="false"/>.
		/// </value>
		public bool IsGlobal {
			get { return this.isGlobal; }
			private set { this.isGlobal = value; }
		}
		#endregion

		#region PointerLevel Property
		private int pointerLevel;

		/// <summary>
		/// Gets the unsafe pointer level.
		/// </summary>
		/// <value>Any integer.</value>
		public int PointerLevel {
			get { return this.pointerLevel; }
			private set { this.pointerLevel = value; }
		}
		#endregion

		/// <summary>
		/// Returns a <see cref="String"/> that represents the current <see cref="Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="String"/> that represents the current <see cref="Object"/>.
		/// </returns>
		public override string ToString() {
			StringBuilder builder = new StringBuilder();
            // An extern alias takes precedence over global, so a name with both set prints only
            // "alias::".
            if (!string.IsNullOrEmpty(this.Alias))
                builder.Append(this.Alias + "::");
			else if (this.IsGlobal)
				builder.Append("global::");

			bool isFirst = true;
			foreach (ISimpleName name in this.Identifiers) {
				if (!isFirst) builder.Append(".");
				isFirst = false;
				builder.Append(name.ToString());
			}

			// Pointer stars are written before the array brackets, so a level of 1 with ranks [1]
			// prints "int*[]".
			if (this.PointerLevel > 0)
				builder.Append(new string('*', this.PointerLevel));
			foreach (int dimensions in this.ArrayRankSpecifiers) {
				builder.Append("[");
				// A rank of n prints n-1 commas. For example, 3 gives "[,,]", while 1, or 0 or
				// less, gives "[]".
				if (dimensions > 1)
					builder.Append(new string(',', dimensions - 1));
				builder.Append("]");
			}

			return builder.ToString();
		}

	}

}
