using System;

using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel { 
    /// <summary>
    /// Represents a variable reference.
    /// </summary>
    internal class VariableDefinition : IReflectionDefinition, IVariableDefinition {
        /// <summary>
        /// This stays null when no member declares the variable.
        /// </summary>
        private ITypeMemberDefinition declaringMember;
        /// <summary>
        /// This is true for a range variable declared in a LINQ expression, and false for an
        /// ordinary local.
        /// </summary>
        private Boolean isRangeVariable;
        private String name;
        private ITypeReference type;

        /// <summary>
        /// Initializes a new <see cref="VariableDefinition"/> instance.
        /// </summary>
        /// <param name="type">The <see cref="ITypeReference"/> that indicates the type of the variable.</param>
        /// <param name="name">The name of the variable.</param>
        /// <param name="declaringMember">The <see cref="ITypeMemberDefinition"/> that declares this variable, or <see langword="null"/> if no member declares it.</param>
        /// <param name="isRangeVariable">Whether the variable is a range variable defined in a LINQ expression.</param>
        /// <exception cref="ArgumentNullException">
        /// <para><paramref name="name"/> is a <see langword="null"/> reference (<see langword="Nothing"/> in Visual Basic).</para>
        /// </exception>
        public VariableDefinition(ITypeReference type, String name, ITypeMemberDefinition declaringMember, Boolean isRangeVariable) {
            // Only the name is required. The type and the declaring member may be null.
            if (name == null) throw new ArgumentNullException("name");
            // The private setters mean these four values are fixed once the constructor returns.
            this.Type = type;
            this.Name = name;
            this.DeclaringMember = declaringMember;
            this.IsRangeVariable = isRangeVariable;
        }

        /// <summary>
        /// Gets the <see cref="ITypeMemberDefinition"/> that declares this variable.
        /// </summary>
        /// <value>An <see cref="ITypeMemberDefinition"/> that indicates the member that declares this variable.</value>
        /// <remarks>This value may be <see langword="null"/>.</remarks>
        public ITypeMemberDefinition DeclaringMember {
            get { return declaringMember; }
            private set { declaringMember = value; }
        }

        /// <summary>
        /// Gets whether the variable is a range variable defined in a LINQ expression.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the variable is a range variable; otherwise, <see langword="false"/>.
        /// </value>
        public Boolean IsRangeVariable {
            get { return isRangeVariable; }
            private set { isRangeVariable = value; }
        }

        /// <summary>
        /// Gets the name of the variable.
        /// </summary>
        /// <value>A name of the variable.</value>
        public String Name {
            get { return name; }
            private set { name = value; }
        }

        /// <summary>
        /// Gets the string representation of the variable.
        /// </summary>
        /// <returns>The string representation of <see langword="this"/>.</returns>
        public override string ToString() { return "Variable " + this.Name + Resources2.ResourceStrings.GetStringAt(6026); }

        /// <summary>
        /// Gets the <see cref="ITypeReference"/> that indicates the type of the variable.
        /// </summary>
        /// <value>An <see cref="ITypeReference"/> that indicates the declared type of the variable.</value>
        public ITypeReference Type {
            // This may be null, because the constructor accepts a null type.
            get { return type; }
            private set { type = value; }
        }
    }
}
