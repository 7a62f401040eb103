using System;

using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel { 
    /// <summary>
    /// Represents an aliased using directive reference.
    /// </summary>
    internal class AliasedUsingDirective : UsingDirective2, IUsingDirective, IAliasedUsingDirective {
        /// <summary>
        /// This is never null or empty after construction.
        /// </summary>
        private String alias;

        /// <summary>
        /// Initializes a new <see cref="AliasedUsingDirective"/> instance.
        /// </summary>
        /// <param name="alias">The alias of the using directive.</param>
        /// <param name="name">The namespace or type name referenced by the using directive.</param>
        /// <exception cref="ArgumentNullException">
        /// <para><paramref name="alias"/> is a <see langword="null"/> reference (<see langword="Nothing"/> in Visual Basic) or an empty <see cref="String"/>.</para>
        /// <para><paramref name="name"/> is a <see langword="null"/> reference (<see langword="Nothing"/> in Visual Basic).</para>
        /// </exception>
        public AliasedUsingDirective(String alias, IQualifiedName name)
            : base(name) {
            // An empty alias is also rejected here, and it is reported as an
            // ArgumentNullException.
            if (String.IsNullOrEmpty(alias)) throw new ArgumentNullException("alias");
            this.Alias = alias;
        }

        /// <summary>
        /// Gets or sets the alias of the using directive.
        /// </summary>
        /// <value>A <see cref="String"/> that indicates the alias of the using directive.</value>
        public String Alias {
            get { return alias; }
            private set { alias = value; }
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj">The Object to compare with the current Object.</param>
        /// <returns><see langword="true"/> if the specified Object is equal to the current Object; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj) {
            AliasedUsingDirective that = obj as AliasedUsingDirective;
            // The alias must match exactly (ordinal string equality) before the name comparison in
            // the base class is run.
            if ((that != null) && (this.Alias == that.Alias))
                return base.Equals(obj);
            return false;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        public override int GetHashCode() { return (!String.IsNullOrEmpty(this.Alias) ? this.Alias.GetHashCode() : base.GetHashCode()); }

        /// <summary>
        /// Returns a String that represents the current Object.
        /// </summary>
        /// <returns>A String that represents the current Object.</returns>
        public override string ToString() { return "using " + this.Alias + " = " + this.Name + Resources2.ResourceStrings.GetStringAt(6026); }
    }
}
