namespace ReflectionModel
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
    using Resources2;
    
    
    /// <summary>
    /// Wraps an element type definition and presents it as an array of a given rank; name,
    /// qualified name and members are derived from the wrapped element type.
    /// </summary>
    internal partial class ArrayTypeDefinition : ReflectionTypeDefinitionWrapper
    {
        
        private TypeReferenceCache typeReferenceCache;
        
        private TypeMemberCollection memberCache;
        
        private IQualifiedName qualifiedName;
        
        /// <summary>
        /// Defaults to one dimension; the constructor overwrites it with the caller's rank without
        /// checking it.
        /// </summary>
        private int arrayRank = 1;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayTypeDefinition"/> class.
        /// </summary>
        /// <param name="elementType">The element type of the array.</param>
        /// <param name="arrayRank">The number of dimensions of the array.</param>
        public ArrayTypeDefinition(ITypeDefinition elementType, int arrayRank) : 
                base(elementType)
        {
            this.arrayRank = arrayRank;
        }
        
        /// <summary>
        /// Builds the rank suffix appended to the element name: an opening piece, one separator per
        /// extra dimension, then a closing piece. Rank 3 adds two separators; rank 1 or lower adds
        /// none.
        /// </summary>
        private string Suffix
        {
            get
            {
                StringBuilder builder = new StringBuilder(ResourceStrings.GetStringAt(5739));
                for (int dimension = 1; dimension < this.arrayRank; dimension++)
                {
                    builder.Append(ResourceStrings.GetStringAt(6036));
                }

                builder.Append(ResourceStrings.GetStringAt(6026));
                return builder.ToString();
            }
        }

        /// <summary>Gets the array rank, or the number of dimensions of an array.</summary>
        /// <value>
        /// An <see cref="int"/> containing the dimensionality of the Array.
        /// </value>
        /// <returns>
        /// An <see cref="int"/> containing the dimensionality of the Array.
        /// </returns>
        public override int ArrayRank
        {
            get
            {
                return this.arrayRank;
            }
        }
        
        /// <summary>
        /// Gets the element type for an array.
        /// </summary>
        /// <value>
        /// The <see cref="ITypeDefinition"/> for the element type of the array.
        /// </value>
        /// <returns>
        /// The <see cref="ITypeDefinition"/> for the element type of the array.
        /// </returns>
        public override ITypeDefinition ElementType
        {
            get
            {
                return this.WrappedTypeDefinition;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IReflectionType"/> is an array.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if this <see cref="IReflectionType"/> is an array; <see langword="false"/> if it
        /// is not.
        /// </value>
        /// <returns>
        /// true if the <see cref="IReflectionType"/> is an array; otherwise, false.
        /// </returns>
        public override bool IsArray
        {
            get
            {
                return true;
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether this <see cref="IReflectionType"/> is passed by reference.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if this <see cref="IReflectionType"/> is passed by reference; <see
        /// langword="false"/> if it is not.
        /// </value>
        /// <returns>
        /// true if the <see cref="IReflectionType"/> is passed by reference; otherwise, false.
        /// </returns>
        public override bool IsByReference
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IReflectionType"/> is a pointer.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if this <see cref="IReflectionType"/> is a pointer; <see langword="false"/> if it
        /// is not.
        /// </value>
        /// <returns>
        /// true if the <see cref="IReflectionType"/> is a pointer; otherwise, false.
        /// </returns>
        public override bool IsPointer
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the collection of <see cref="ITypeMemberDefinition"/> nodes.
        /// </summary>
        /// <value>The <see cref="ITypeMemberDefinition"/> collection.</value>
        public override ITypeMemberDefinitionCollection Members
        {
            get
            {
                // Built once on first access and then frozen read-only, so every later call
                // returns the same single-member collection.
                if (this.memberCache == null)
                {
                    this.memberCache = new TypeMemberCollection();
                    this.memberCache.Add(new ArrayMethodDefinition(this));
                    this.memberCache.IsReadOnlyCore = true;
                }

                return this.memberCache;
            }
        }

        /// <summary>
        /// Gets the name of the <see cref="ITypeDefinition"/>.  This includes any special characters required by a
        /// compiler to indicate the <see cref="ITypeDefinition"/> is an array, pointer or passed by reference.
        /// </summary>
        /// <value>The name of the <see cref="ITypeDefinition"/>.</value>
        public override string Name
        {
            get
            {
                // The element type's name with the rank suffix, so the array name differs from the
                // element name only by the suffix.
                return (base.Name + this.Suffix);
            }
        }
        
        /// <summary>
        /// Gets the <see cref="IQualifiedName"/> that lists the scopes containing the <see
        /// cref="ITypeDefinition"/>; returns <see langword="null"/> if the definition is not scoped.
        /// </summary>
        /// <value>
        /// The <see cref="IQualifiedName"/> for the <see cref="ITypeDefinition"/> scoping or <see langword="null"/>.
        /// </value>
        public override IQualifiedName QualifiedName
        {
            get
            {
                // A cached value is returned as is, so the rank is added only on the first call.
                if (this.qualifiedName != null)
                {
                    return this.qualifiedName;
                }

                // When the element type has no qualified name, null is cached and returned, and
                // later calls repeat the lookup.
                this.qualifiedName = base.QualifiedName;
                if (this.qualifiedName == null)
                {
                    return this.qualifiedName;
                }

                // Identifiers are cloned so the new name does not share them with the element
                // type's qualified name.
                List<ISimpleName> identifiers = new List<ISimpleName>();
                if (this.qualifiedName.HasIdentifiers) {
                    foreach (ISimpleName identifier in this.qualifiedName.Identifiers) {
                        identifiers.Add(identifier.Clone());
                    }
                }

                // This array's rank goes first, followed by any rank specifiers already on the
                // element name; for an element name with rank 2 and this rank 1 the result is 1,
                // 2.
                List<int> ranks = new List<int>();
                ranks.Add(this.arrayRank);
                if (this.qualifiedName.HasArrayRankSpecifiers) {
                    ranks.AddRange(((IEnumerable<int>)(this.qualifiedName.ArrayRankSpecifiers)));
                }

                this.qualifiedName = new QualifiedName(this.qualifiedName.Alias, this.qualifiedName.IsGlobal, ranks.ToArray(), this.qualifiedName.PointerLevel, identifiers.ToArray());
                return this.qualifiedName;
            }
        }
        
        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="String"/> that represents the current <see cref="object"/>.
        /// </returns>
        public override string ToString()
        {
            // Describes the instance by its element type rather than by its own suffixed name.
            return ((ResourceStrings.GetStringAt(21367) + this.ElementType)
                        + ResourceStrings.GetStringAt(6026));
        }
    }
}
