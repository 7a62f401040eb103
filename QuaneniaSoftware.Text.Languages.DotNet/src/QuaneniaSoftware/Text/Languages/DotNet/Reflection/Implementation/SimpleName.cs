using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using ReflectionModel;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation {

	/// <summary>
	/// Represents an <see cref="QuaneniaSoftware.Text.Languages.DotNet.Reflection.ISimpleName">ISimpleName</see> implementation.
	/// </summary>
	/// <remarks>
	/// This class is immutable and thus thread-safe.
	/// </remarks>
	public class SimpleName : ISimpleName {

		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleName"/> class.
		/// </summary>
		/// <param name="text">The identifying name.</param>
		/// <param name="typeArguments">A list of type arguments modifying a call to a generic method.</param>
		/// <exception cref="ArgumentNullException"><paramref name="text"/> is <see langword="null"/> or empty.</exception>
		public SimpleName(string text, params IQualifiedName[] typeArguments) {
			// An empty text is rejected too, although the exception type is ArgumentNullException.
			if (string.IsNullOrEmpty(text))
				throw new ArgumentNullException("text");

			this.Text = text;
			// The caller's params array is stored without copying, and null becomes the shared
			// empty array.
			this.TypeArguments = ((typeArguments == null) ? QualifiedName.EmptyTypeArguments : typeArguments);

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleName"/> class.
		/// </summary>
		/// <param name="simpleName">An <see cref="QuaneniaSoftware.Text.Languages.DotNet.Reflection.ISimpleName">ISimpleName</see> to create a copy of.</param>
		/// <exception cref="ArgumentNullException"><paramref name="simpleName"/> is <see langword="null"/>.</exception>
		internal SimpleName(ISimpleName simpleName) {
			if (simpleName == null) throw new ArgumentNullException("simpleName");

			this.Text = simpleName.Text;

			// Each type argument is cloned so the copy shares no qualified names with the source.
			// A null entry in the source list would throw here.
			List<IQualifiedName> typeArgumentList = new List<IQualifiedName>();
			if (simpleName.TypeArguments != null)
				foreach (IQualifiedName qualifiedName in simpleName.TypeArguments)
					typeArgumentList.Add(qualifiedName.Clone());
			this.TypeArguments = typeArgumentList.ToArray();

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleName"/> class.
		/// </summary>
		/// <param name="simpleName">An <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.SimpleName">ast.Implementation.SimpleName</see> to create a copy of.</param>
		/// <exception cref="ArgumentNullException"><paramref name="simpleName"/> is <see langword="null"/>.</exception>
		public SimpleName(QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.SimpleName simpleName) {
			if (simpleName == null) throw new ArgumentNullException("simpleName");

			this.Text = simpleName.Text;

            List<IQualifiedName> typeArgumentList = new List<IQualifiedName>();
			// Each AST type argument is converted recursively, so the result holds only reflection
			// types.
			if (simpleName.HasTypeArguments) {
				foreach (QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName qualifiedName in simpleName.TypeArguments) {
                    typeArgumentList.Add(new Reflection.Implementation.QualifiedName(qualifiedName));
				}
			}

            this.TypeArguments = typeArgumentList.ToArray();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleName"/> class and replaces a simple name with a sub-qualified name found in the specified mappings.
		/// </summary>
		/// <param name="simpleName">An <see cref="QuaneniaSoftware.Text.Languages.DotNet.Reflection.ISimpleName">ISimpleName</see> to create a copy of.</param>
		/// <param name="mappings">A dictionary of <see cref="TypeArgumentInfo"/> mappings to return a new <see cref="IQualifiedName">IQualifiedName</see> for.</param>
		/// <param name="isCaseSensitive">If <see langword="true"/>, the qualified name mappings are case-sensitive.</param>
		/// <exception cref="ArgumentNullException"><paramref name="simpleName"/> is <see langword="null"/>.</exception>
		internal SimpleName(ISimpleName simpleName, IDictionary<string, TypeArgumentInfo> mappings, bool isCaseSensitive) {
			if (simpleName == null) throw new ArgumentNullException("simpleName");

			this.Text = simpleName.Text;

            List<IQualifiedName> typeArgumentList = new List<IQualifiedName>();
			if (simpleName.TypeArguments != null) {
				foreach (IQualifiedName qualifiedName in simpleName.TypeArguments) {
					// Null type arguments are skipped, so the result can have fewer entries than
					// the source.
					if (qualifiedName != null) {
						// The lookup key is formed the same way as in FindFirstMapping: upper-case
						// invariant when case is ignored. The branch works only because IsMapped
						// has already shown that the key exists.
						if (QualifiedName.IsMapped(qualifiedName, mappings, isCaseSensitive))
							typeArgumentList.Add((isCaseSensitive ? mappings[qualifiedName.Identifiers[0].Text].QualifiedName : mappings[qualifiedName.Identifiers[0].Text.ToUpperInvariant()].QualifiedName));
						else
							typeArgumentList.Add(new Reflection.Implementation.QualifiedName(qualifiedName, mappings, isCaseSensitive));
					}
				}
			}

            this.TypeArguments = typeArgumentList.ToArray();

		}

		/// <summary>
		/// Creates an identical copy of the reference.
		/// </summary>
		/// <returns>A copy of the reference.</returns>
		public ISimpleName Clone() {
			return new SimpleName(this);
		}

		/// <summary>
		/// Determines whether the specified <see cref="Object"/> is equal to the current <see cref="Object"/>.
		/// </summary>
		/// <param name="obj">The <see cref="Object"/> to compare with the current <see cref="Object"/>.</param>
		/// <returns>
		/// true if the specified <see cref="Object"/> is equal to the current <see cref="Object"/>; otherwise, false.
		/// </returns>
		public override bool Equals(object obj) {
			ISimpleName that = obj as ISimpleName;
			if (that != null) {
				if (this.Text != that.Text) return false;
				// Only the other name's list is checked for null, because this instance always has
				// a non-null list set by its constructors.
				if ((that.TypeArguments == null) || (this.TypeArguments.Count != that.TypeArguments.Count)) return false;

				int count = this.TypeArguments.Count;
				for (int index = (count - 1); index >= 0; index--) {
					if ((this.TypeArguments[index] == null) || (this.TypeArguments[index].Equals((object)that.TypeArguments[index]) == false)) return false;
				}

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
			// Only Text is hashed, so List<int> and List<string> share a hash code while Equals
			// tells them apart.
			if (this.Text == null) return base.GetHashCode();
			return this.Text.GetHashCode();
		}

		/// <summary>
		/// Gets a value indicating whether this instance has type arguments.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if this instance has type arguments; otherwise, <see langword="false"/>.
		/// </value>
		public bool HasTypeArguments {
			get { return (this.TypeArguments.Count > 0); }
		}

		#region Text Property
		private string text;

		/// <summary>
		/// Gets the identifying name.
		/// </summary>
		/// <value>A <see cref="String"/> or <see langword="null"/> if none.</value>
		public string Text {
			get { return this.text; }
			private set { this.text = value; }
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
			builder.Append(this.Text);
			if (this.TypeArguments.Count > 0) {
				builder.Append("<");

				bool isFirst = true;
				foreach (IQualifiedName qualifiedName in this.TypeArguments) {
					// Arguments are separated by ", " to match C# source form, for example
					// "Dictionary<string, int>".
					if (!isFirst) builder.Append(", ");
					isFirst = false;
					builder.Append(qualifiedName.ToString());
				}

				builder.Append(">");
			}

			return builder.ToString();
		}

		#region TypeArguments Property
		private IList<IQualifiedName> typeArguments;

		/// <summary>
		/// Gets a list of type arguments modifying a call to a generic method.
		/// </summary>
		/// <value>
		/// An array or empty array if empty.
		/// </value>
		public IList<IQualifiedName> TypeArguments {
			get { return this.typeArguments; }
			private set { this.typeArguments = value; }
		}
		#endregion

	}

}
