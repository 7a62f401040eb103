using System;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel
{

	/// <summary>
	/// Represents an <see cref="IExternalAliasDirective"/> which can be assigned to an assembly.
	/// </summary>
	internal class ExternalAliasDirective2 : IExternalAliasDirective
	{

		private string	alias;

		/// <summary>
		/// Initializes a new instance of the <see cref="ExternalAliasDirective2"/> class.
		/// </summary>
		/// <param name="alias">The alias associated with the directive.</param>
		public ExternalAliasDirective2(string alias)
		{
			// An empty alias is rejected along with null, so Alias is never null or empty once the
			// object is built.
			if (string.IsNullOrEmpty(alias))
				throw new ArgumentNullException("alias");
			
			this.Alias = alias;
		}

		/// <summary>
		/// Gets the alias associated with this directive.
		/// </summary>
		public string Alias
		{
			get { return this.alias; }
			private set { this.alias = value; }
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="obj">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the <paramref name="obj"/> parameter; otherwise, false.
		/// </returns>
		/// <remarks>
		/// Two external alias directives are equal if their aliases are equal.
		/// </remarks>
		public override bool Equals(object obj)
		{
			ExternalAliasDirective2 objectToCompare = obj as ExternalAliasDirective2;
			if (objectToCompare != null)
			{
				// Equality uses ordinal string comparison of the aliases, and only between
				// instances of this class.
				return this.Alias == objectToCompare.Alias;
			}

			return false;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// Because the constructor requires a non-empty alias, this always hashes the alias
			// text, which keeps the hash consistent with Equals.
			return !string.IsNullOrEmpty(this.Alias) ? this.Alias.GetHashCode() : base.GetHashCode();
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents this instance.</returns>
		public override string ToString()
		{
			// For example, an alias of Lib gives the text: extern alias Lib;
			return "extern alias " + this.Alias + ";";
		}

	}

}
