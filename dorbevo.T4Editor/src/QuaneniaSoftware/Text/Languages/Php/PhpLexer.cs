namespace QuaneniaSoftware.Text.Languages.Php {
    [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
    public partial class PhpLexer : global::QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexer, global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier {
        #region Classifier methods

        /// <summary>
        ///     Returns whether the specified value is in the IdentifierClassificationType range.
        /// </summary>
        /// <param name="e">The value to compare.</param>
        /// <returns>
        ///     <c>true</c> if the specified value is in the IdentifierClassificationType range; otherwise,
        ///     <c>false</c>.
        /// </returns>
        bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindOne(int e) {
            return PhpTokenId.IsIdentifierClassificationType(e);
        }
        /// <summary>
        ///     Returns whether the specified value is in the Keyword range.
        /// </summary>
        /// <param name="e">The value to compare.</param>
        /// <returns>
        ///     <c>true</c> if the specified value is in the Keyword range; otherwise,
        ///     <c>false</c>.
        /// </returns>
        bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindTwo(int e) {
            return PhpTokenId.IsPhpKeywordClassificationType(e);
        }
        /// <summary>
        ///     Returns whether the specified value is in the Between (inclusive) range of 21 and 31.
        /// </summary>
        /// <param name="e">The value to compare.</param>
        /// <returns>
        ///     <c>true</c> if the specified value is in the Between (inclusive) range of 21 and 31; otherwise,
        ///     <c>false</c>.
        /// </returns>
        bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindThree(int e) {
            int intValue = e;
            return (intValue >= 21 &&
                    intValue <= 31);
        }
        /// <summary>
        ///     Returns whether the specified value is in the Between (inclusive) range of 32 and 38.
        /// </summary>
        /// <param name="e">The value to compare.</param>
        /// <returns>
        ///     <c>true</c> if the specified value is in the Between (inclusive) range of 32 and 38; otherwise,
        ///     <c>false</c>.
        /// </returns>
        bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindFour(int e) {
            int intValue = e;
            return (intValue >= 32 &&
                    intValue <= 38);
        }
        /// <summary>
        ///     Returns whether the specified value is in the number range.
        /// </summary>
        /// <param name="e">The value to compare.</param>
        /// <returns>
        ///     <c>true</c> if the specified value is in the number range; otherwise, <c>false</c>.
        /// </returns>
        bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindFive(int e) {
            return PhpTokenId.IsPhpNumberClassificationType(e);
        }
        /// <summary>
        ///     Returns whether the specified value is in the operator range.
        /// </summary>
        /// <param name="e">The value to compare.</param>
        /// <returns>
        ///     <c>true</c> if the specified value is in the operator range; otherwise, <c>false</c>.
        /// </returns>
        bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindSix(int e) {
            return PhpTokenId.IsPhpOperatorClassificationType(e);
        }
        /// <summary>
        ///     Returns <c>false</c> for any value.
        /// </summary>
        /// <param name="e">The value to compare.</param>
        /// <returns>
        ///     Always <c>false</c>.
        /// </returns>
        bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindSeven(int e) {
            return false;
        }
        #endregion
    }
}
