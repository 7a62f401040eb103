/*
 * Defines keys for the localized strings of the C# and Visual Basic languages: error aliases for
 * tokens and grammar constructs, and parse-error messages. No member sets a value, so each
 * member's number comes only from its position, counting from 0 in declaration order. Inserting,
 * removing or reordering a member changes the number of every member after it. The members form
 * runs by language and by kind.
 */
namespace QuaneniaSoftware.Products.Text.Addons.DotNet {
    
    
    /// <summary>
    ///   Identifies the localized strings of the .NET languages.
    /// </summary>
    public enum SRName {
        
        /// <summary>
        /// This is 0, and each later member is one more than the one before it, so the C# alias
        /// names fill 0 through 30.
        /// </summary>
        CSharpContextualKeywordErrorAlias,

        /// <summary>
        /// The first run of C# aliases, 0 through 11, names token kinds. The run is alphabetical
        /// except that this entry comes second.
        /// </summary>
        CSharpDocumentEndErrorAlias,

        CSharpIdentifierErrorAlias,

        CSharpKeywordErrorAlias,

        CSharpLiteralCharacterErrorAlias,

        CSharpLiteralDecimalIntegerErrorAlias,

        CSharpLiteralHexadecimalIntegerErrorAlias,

        CSharpLiteralRealErrorAlias,

        CSharpLiteralStringErrorAlias,

        CSharpLiteralVerbatimStringErrorAlias,

        CSharpOperatorErrorAlias,

        CSharpPunctuationErrorAlias,

        /// <summary>
        /// An alphabetical run of C# construct aliases starts here at 12 and ends at
        /// CSharpTypeNameErrorAlias, 30.
        /// </summary>
        CSharpClassMemberDeclarationCoreErrorAlias,

        CSharpCompilationUnitContentErrorAlias,

        CSharpConstantExpressionErrorAlias,

        CSharpExpressionErrorAlias,

        CSharpIntegralTypeErrorAlias,

        CSharpInterfaceAccessorErrorAlias,

        CSharpInterfaceMemberDeclarationCoreErrorAlias,

        CSharpMemberNameErrorAlias,

        CSharpNamespaceBodyMembersErrorAlias,

        CSharpNamespaceNameErrorAlias,

        CSharpNamespaceOrTypeNameErrorAlias,

        CSharpPointerTypeErrorAlias,

        CSharpQueryBodyErrorAlias,

        /// <summary>
        /// The attribute only silences a code-analysis naming rule for the "SelectOr" part of the
        /// name. It does not change the value, which stays 25.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId="SelectOr")]
        CSharpSelectOrGroupClauseErrorAlias,

        CSharpStatementErrorAlias,

        CSharpStructMemberDeclarationCoreErrorAlias,

        CSharpTypeDeclarationCoreErrorAlias,

        CSharpTypeErrorAlias,

        CSharpTypeNameErrorAlias,
        
        /// <summary>
        /// The C# parse-error names, in alphabetical order, take 31 through 50.
        /// </summary>
        CSharpParseErrorAccessorAlreadyDefined,
        
        CSharpParseErrorAccessorRequired,
        
        CSharpParseErrorAttributeArgumentOrder,
        
        CSharpParseErrorAttributeTarget,
        
        CSharpParseErrorConstructorConstraintOrder,
        
        CSharpParseErrorConstructorNameInvalid,
        
        CSharpParseErrorDestructorNameInvalid,
        
        CSharpParseErrorEventAccessorsRequired,
        
        CSharpParseErrorExtensionParameterModifierOrder,
        
        CSharpParseErrorExternAliasDirectiveOrder,
        
        CSharpParseErrorFieldVoidTypeInvalid,
        
        CSharpParseErrorGlobalAttributeOrder,
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Declarator")]
        CSharpParseErrorMemberDeclaratorInvalid,
        
        CSharpParseErrorModifierInvalid,
        
        CSharpParseErrorOperatorVoidTypeInvalid,
        
        CSharpParseErrorParameterArrayOrder,
        
        CSharpParseErrorPropertyVoidTypeInvalid,
        
        CSharpParseErrorStatementExpressionInvalid,
        
        CSharpParseErrorUnaryOperatorDeclarationParameterCount,
        
        CSharpParseErrorUsingDirectiveOrder,
        
        /// <summary>
        /// The Visual Basic aliases start at 51, directly after CSharpParseErrorUsingDirectiveOrder
        /// at 50. Their token-kind run ends at VBPunctuationErrorAlias, 65.
        /// </summary>
        VBContextualKeywordErrorAlias,
        
        VBDocumentEndErrorAlias,
        
        VBIdentifierErrorAlias,
        
        VBKeywordErrorAlias,
        
        VBLineTerminatorErrorAlias,
        
        VBLiteralCharacterErrorAlias,
        
        VBLiteralDateErrorAlias,
        
        VBLiteralDecimalIntegerErrorAlias,
        
        VBLiteralFloatingPointErrorAlias,
        
        VBLiteralHexadecimalIntegerErrorAlias,
        
        VBLiteralOctalIntegerErrorAlias,
        
        VBLiteralStringErrorAlias,
        
        VBLiteralXmlErrorAlias,
        
        VBOperatorErrorAlias,
        
        VBPunctuationErrorAlias,
        
        /// <summary>
        /// A second alphabetical run of Visual Basic construct aliases begins here at 66 and ends
        /// at VBTypeNameErrorAlias, 85.
        /// </summary>
        VBClassMemberDeclarationErrorAlias,
        
        VBComparisonOperatorErrorAlias,
        
        VBCompilationUnitContentErrorAlias,
        
        VBContinueKindErrorAlias,
        
        VBConstantExpressionErrorAlias,
        
        VBEnumerationMemberDeclarationErrorAlias,
        
        VBErrorClauseErrorAlias,
        
        VBEventAccessorDeclarationErrorAlias,
        
        VBExitKindErrorAlias,
        
        VBExpressionErrorAlias,
        
        VBExternalMethodDeclarationCoreErrorAlias,
        
        VBInterfaceMemberDeclarationErrorAlias,
        
        VBModuleMemberDeclarationErrorAlias,
        
        VBNamespaceDeclarationContentErrorAlias,
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Overloadable")]
        VBOverloadableOperatorErrorAlias,
        
        VBStatementErrorAlias,
        
        VBInterfaceMemberSpecifierErrorAlias,
        
        VBStatementTerminatorErrorAlias,
        
        VBStructureMemberDeclarationErrorAlias,
        
        VBTypeNameErrorAlias,
        
        /// <summary>
        /// The Visual Basic parse-error names take 86 through 94.
        /// </summary>
        VBParseErrorArgumentOrder,
        
        VBParseErrorAttributeArgumentOrder,
        
        VBParseErrorCharSetInvalid,
        
        VBParseErrorGlobalAttributeOrder,
        
        VBParseErrorImportsStatementOrder,
        
        VBParseErrorModifierInvalid,
        
        VBParseErrorOptionNameInvalid,
        
        VBParseErrorOptionStatementOrder,
        
        VBParseErrorOptionValueInvalid,

        /// <summary>
        /// These three C# parse-error names follow the Visual Basic set instead of joining the C#
        /// run, so they take 95 through 97. The last member is 97, which gives 98 members in all.
        /// Adding a member after this one leaves every existing value unchanged.
        /// </summary>
        CSharpParseErrorInvalidOperatorOverloadMember,

        CSharpParseErrorUnexpectedKeyword,

        CSharpParseErrorUsingStaticClassModifierInvalid2,
    }
}
