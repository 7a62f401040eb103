using System;

using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel { 

    /// <summary>
    /// Represents a using directive reference.
    /// </summary>
    internal class UsingDirective2 : IUsingDirective {
        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj">The Object to compare with the current Object.</param>
        /// <returns><see langword="true"/> if the specified Object is equal to the current Object; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj) {
            // A plain directive and an aliased one can compare equal here, because the check only
            // asks for a UsingDirective2 and compares Name alone.
            UsingDirective2 that = obj as UsingDirective2;
            if (that == null)
                return false;
            // Name's own Equals decides equality, so two directives match when their qualified
            // names are equal.
            return (this.Name == null ? that.Name == null : this.Name.Equals(that.Name));
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        public override int GetHashCode() { return (this.Name != null ? this.Name.GetHashCode() : base.GetHashCode()); }

        /// <summary>
        /// Gets or sets the name of the using directive.
        /// </summary>
        /// <value>An <see cref="IQualifiedName"/> that indicates the name of the using directive.</value>
        public IQualifiedName Name {
            get { return name; }
            private set { name = value; }
        }

        /// <summary>
        /// Returns a String that represents the current Object.
        /// </summary>
        /// <returns>A String that represents the current Object.</returns>
        public override string ToString() { return "using " + this.Name + Resources2.ResourceStrings.GetStringAt(6026); }
        /// <summary>
        /// This is set once by the constructor and never null afterwards.
        /// </summary>
        private IQualifiedName name;

        /// <summary>
        /// Initializes a new <see cref="UsingDirective2"/> instance.
        /// </summary>
        /// <param name="name">The namespace or type name referenced by the using directive.</param>
        /// <exception cref="ArgumentNullException">
        /// <para><paramref name="name"/> is <see langword="null"/> (<see langword="Nothing"/> in Visual Basic).</para>
        /// </exception>
        public UsingDirective2(IQualifiedName name) {
            // Rejecting null keeps Equals and GetHashCode working from the name's value.
            if (name == null) throw new ArgumentNullException("name");
            this.Name = name;
        }

    }
}
