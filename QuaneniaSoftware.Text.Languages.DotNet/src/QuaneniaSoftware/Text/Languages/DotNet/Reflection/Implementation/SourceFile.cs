namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation
{
    using System;
    using System.Text;
    using Resources2;

    /// <summary>
    /// An immutable record of one source file: its key and the type definitions it declares.
    /// </summary>
    public class SourceFile : QuaneniaSoftware.Text.Utility.IKeyedObject, ISourceFile
    {
        private IDotNetParseData parseData;
        private string key;
        private ITypeDefinitionCollection typeDefinitions;

        /// <summary>
        /// Gets or sets the <see cref="IDotNetParseData"/> instance that used to parse the file.
        /// </summary>
        /// <value>The <see cref="IDotNetParseData"/> instance that used to parse the file, or <c>null</c> if it is not available.</value>
        public IDotNetParseData ParseData
        {
            get { return this.parseData; }
            set { this.parseData = value; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Defs")]
        public SourceFile(string key, params ITypeDefinition[] typeDefs)
            : this(key, (System.Collections.Generic.IEnumerable<ITypeDefinition>)typeDefs)
        {
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Defs")]
        public SourceFile(string key, System.Collections.Generic.IEnumerable<ITypeDefinition> typeDefs)
        {
            // Make sure the key is valid
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException("key");
            // The key is fixed here and never changes, because its only setter is private.
            this.Key = key;

            // Initialize collections
            ReflectionModel.TypeDefinitionCollection typeDefinitionsTemp = new ReflectionModel.TypeDefinitionCollection();
            // The collection is assigned before it is filled, but nothing outside sees it until
            // the constructor returns.
            this.TypeDefinitions = typeDefinitionsTemp;

            // Add types to the global list
            if (typeDefs != null)
                foreach (ITypeDefinition typeDef in typeDefs)
                    typeDefinitionsTemp.Add(typeDef);

            // Locks the collection after filling it so callers cannot add or remove types
            // afterwards.
            typeDefinitionsTemp.IsReadOnlyCore = true;
        }

        /// <summary>
        /// Gets the unique key.
        /// </summary>
        /// <value>The unique key, which is suitable for use in a dictionary or switch statement.</value>
        public string Key
        {
            get { return this.key; }
            private set { this.key = value; }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(ResourceStrings.GetStringAt(4438));
            builder.Append(this.Key);
            builder.Append(ResourceStrings.GetStringAt(4459));
            // Only the count of types goes into the text, not their names.
            builder.Append(this.TypeDefinitions.Count);
            builder.Append(ResourceStrings.GetStringAt(4464));

            return builder.ToString();
        }

        /// <summary>
        /// Gets the <see cref="ITypeDefinitionCollection"/> containing all instances of <see cref="ITypeDefinition"/> that
        /// are defined in the file.
        /// </summary>
        /// <value>The <see cref="ITypeDefinitionCollection"/> containing all instances of <see cref="ITypeDefinition"/> that
        /// are defined in the file.</value>
        public ITypeDefinitionCollection TypeDefinitions
        {
            get { return this.typeDefinitions; }
            private set { this.typeDefinitions = value; }
        }
    }
}
