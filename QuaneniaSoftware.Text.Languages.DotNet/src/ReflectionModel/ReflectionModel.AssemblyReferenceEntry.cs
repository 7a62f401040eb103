namespace ReflectionModel
{
    using System;
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    using Resources2;
    
    
    /// <summary>Defines the reference made by an <see cref="IAssembly"/> to another assembly.</summary>
    internal class AssemblyReferenceEntry : IAssemblyReference, IBinaryAssemblyReference
    {
        
        /// <summary>
        /// Set once by the constructor and never null.
        /// </summary>
        private IAssemblyName assemblyName;
        
        /// <summary>Initializes a new instance of the <see cref="AssemblyReferenceEntry"/> class.</summary>
        /// <param name="assemblyName">The <see cref="IAssemblyName"/> of the assembly that is being referenced.</param>
        public AssemblyReferenceEntry(IAssemblyName assemblyName)
        {
            if ((assemblyName == null))
            {
                throw new System.ArgumentNullException(ResourceStrings.GetStringAt(14991));
            }

            this.AssemblyName = assemblyName;
        }

        /// <summary>Gets the assembly name.</summary>
        /// <value>The <see cref="IAssemblyName"/> of the referenced assembly.</value>
        /// <returns>The <see cref="IAssemblyName"/> of the referenced assembly.</returns>
        public IAssemblyName AssemblyName
        {
            get
            {
                return this.assemblyName;
            }
            private set
            {
                this.assemblyName = value;
            }
        }
    }
}
