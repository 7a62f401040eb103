namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation
{
    using System;
    using System.Reflection;
    using System.Text;
    using Resources2;

    /// <summary>
    /// Provides a standard implementation of <see cref="IAssemblyName"/> that gets the name of an assembly.
    /// </summary>
    public class AssemblyName : IAssemblyName {

        private String name;
        private Version version;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyName"/> class.
        /// </summary>
        /// <param name="assemblyName">
        /// Takes, as a parameter, an object of type <see cref="AssemblyName"/>, which encapsulates all the binding
        /// rules for an assembly.
        /// </param>
        public AssemblyName(System.Reflection.AssemblyName assemblyName) {
            if (assemblyName == null)
                throw new ArgumentNullException(ResourceStrings.GetStringAt(14991));
            this.Name = assemblyName.Name;
            this.Version = assemblyName.Version;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyName"/> class.
        /// </summary>
        /// <param name="name">Specifies the name of the identity.</param>
        public AssemblyName(String name) : 
                this(name, null) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyName"/> class.
        /// </summary>
        /// <param name="name">Specifies the name of the identity.</param>
        /// <param name="version">Specifies the version of the assembly.</param>
        public AssemblyName(String name, Version version) {
            if (String.IsNullOrEmpty(name))
                throw new ArgumentNullException(ResourceStrings.GetStringAt(13256));
            this.Name = name;
            this.Version = version;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to the current <see cref="Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="Object"/> to compare with the current <see cref="AssemblyName"/>.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Object"/> is equal to the current <see cref="AssemblyName"/>;
        /// otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(Object obj) {
            AssemblyName otherName = obj as AssemblyName;
            if (otherName == null)
                return false;
            // Names must match exactly, and versions must be equal or both null; a null version
            // never equals a set one.
            return ((this.Name == otherName.Name) && (((this.Version != null) 
                        && this.Version.Equals(otherName.Version)) 
                        || ((this.Version == null) 
                        && (otherName.Version == null))));
        }

        /// <summary>
        /// Gets the full display name of the assembly, including the simple assembly name (see <see
        /// cref="AssemblyName.Name"/>) and assembly version.
        /// </summary>
        /// <value>The full name of the assembly.</value>
        public String FullName {
            // Version is appended only when present, so a name without a version formats as the
            // bare name.
            get {
                StringBuilder buffer = new StringBuilder();
                buffer.Append(this.Name);
                if ((this.Version != null)) {
                    buffer.Append(ResourceStrings.GetStringAt(21400));
                    buffer.Append(this.Version);
                }

                return buffer.ToString();
            }
        }

        /// <summary>
        /// Serves as a Hash function for a particular type, suitable for use in hashing algorithms and data structures
        /// such as a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="Object"/>.
        /// </returns>
        public override int GetHashCode() {
            // Hashes on the name only, which matches Equals because equal instances always have
            // equal names; versions may differ within a hash bucket.
            if (String.IsNullOrEmpty(this.Name))
                return base.GetHashCode();
            return this.Name.GetHashCode();
        }

        /// <summary>
        /// Gets the simple, unencrypted name of the assembly.
        /// </summary>
        /// <value>The name of the assembly.</value>
        public String Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }

        /// <summary>
        /// Parses the full display name into an object.
        /// </summary>
        /// <param name="fullName">The full display name to parse.</param>
        /// <returns>An <see cref="AssemblyName"/> for the full display name.</returns>
        public static AssemblyName ParseFullName(String fullName) {
            if (fullName == null)
                throw new ArgumentNullException(ResourceStrings.GetStringAt(20046));
            String name = null;
            // Everything before the first comma is the simple name; without a comma the whole
            // trimmed text is the name and no version is read.
            int commaIndex = fullName.IndexOf(',');
            if ((commaIndex != -1)) {
                name = fullName.Substring(0, commaIndex).Trim();
                fullName = fullName.Substring((commaIndex + 1)).Trim();
            }
            else {
                name = fullName.Trim();
                fullName = String.Empty;
            }

            // Throws when the name part is empty, for example when the input starts with a comma.
            AssemblyName assemblyName = new AssemblyName(name);
            // Only a version field placed directly after the name is read; other fields, or a
            // version field later in the list, are ignored.
            if (((fullName.Length > 0) 
                        && fullName.StartsWith(ResourceStrings.GetStringAt(21417), StringComparison.OrdinalIgnoreCase))) {
                int versionLength = ResourceStrings.GetStringAt(21417).Length;
                commaIndex = fullName.IndexOf(',');
                if ((commaIndex != -1)) {
                    // The version text ends at the next comma. Malformed version text makes the
                    // Version constructor throw.
                    assemblyName.Version = new Version(fullName.Substring(versionLength, (commaIndex - versionLength)));
                }
                else {
                    assemblyName.Version = new Version(fullName.Substring(versionLength));
                }
            }

            return assemblyName;
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="String"/> that represents this instance.
        /// </returns>
        public override String ToString() {
            return this.FullName;
        }

        /// <summary>
        /// Gets the version of the assembly.
        /// </summary>
        /// <value>The version of the assembly.</value>
        public Version Version {
            get {
                return this.version;
            }
            // Private setter, so a name's version can change only through its constructors and
            // ParseFullName.
            private set {
                this.version = value;
            }
        }
    }
}
