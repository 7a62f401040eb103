/*
 * Describes the indexer of an array type as a member: the constructor takes the element type from
 * the declaring type and builds one System.Int32 parameter for each array dimension, then locks
 * the parameter list. CODE_ANALYSIS is defined so that the SuppressMessage attribute below is
 * kept, since that attribute is conditional on this symbol.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace TypeModel {
    internal class ArrayAccessorDefinition : MemberDefinitionBase {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayAccessorDefinition"/> class.
        /// </summary>
        /// <param name="declaringType">The declaring type.</param>
        /// <exception cref="ArgumentNullException"><paramref name="declaringType"/> is a null reference.</exception>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[])")]
        public ArrayAccessorDefinition(QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition declaringType) {
            // Checked first because ElementType and ArrayRank are read from declaringType further
            // down.
            if (declaringType == null) throw new ArgumentNullException("declaringType");
            this.DeclaringType = declaringType;
            this.MemberType = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.TypeMemberDefinitionBase.MemberKind.Indexer;
            this.Name = "ArrayType";
            // The element type is the type the indexer yields, e.g. int for an int[,] array.
            this.UnderlyingType = declaringType.ElementType;

            this.ArrayRankDimensions = new ParameterDefinitionList();
            bool isGlobal = true;
            string system = "System";
            string int32 = "Int32";
            // The System.Int32 name is built once, marked global, and shared by every dimension,
            // while each parameter gets its own type reference from the factory.
            QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.QualifiedName int32TypeName = new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.QualifiedName(null, isGlobal, new QuaneniaSoftware.Text.Languages.DotNet.Reflection.ISimpleName[] {
                new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName(system, new QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[0]),
                new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName(int32, new QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[0]) });
            // One parameter per dimension: rank 2 gives two parameters, and a rank of 0 leaves the
            // list empty.
            for (int index = 0; index < declaringType.ArrayRank; index++) {
                ParameterDefinition arrayRankDimension = new ParameterDefinition() {
                    ParentMember = this,
                    Name = "ArrayRankDimension",
                    TypeReference = TypeReferenceFactory.Create(int32TypeName)
                };
                ((Collection<QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition>) this.ArrayRankDimensions).Add((QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition) arrayRankDimension);
            }
            // The list is flagged read-only only after every dimension has been added, so the adds
            // must come before this line.
            this.ArrayRankDimensions.IsReadOnlyCore = true;
        }
    }
}
