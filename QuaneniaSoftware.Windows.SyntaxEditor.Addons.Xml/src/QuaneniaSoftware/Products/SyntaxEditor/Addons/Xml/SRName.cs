/*
 * Declares twelve named constants with no explicit values, so the compiler numbers them from 0 in
 * declaration order. Every member carries the same code-analysis suppression of the spelling rule
 * CA1704 for the token "Intelli".
 */
namespace QuaneniaSoftware.Products.SyntaxEditor.Addons.Xml
{
    /// <summary>
    /// Values follow declaration order: IntelliPromptPopupContentAttribute is 0 and
    /// IntelliPromptPopupContentWildcard is 11. Inserting or reordering members shifts the number
    /// of every later member, which matters wherever an integer form of these values is stored or
    /// cast.
    /// </summary>
    public enum SRName
    {
        /// <summary>
        /// The suppression only silences the analyzer warning on "Intelli". SuppressMessage is
        /// conditional on CODE_ANALYSIS, so it has no runtime effect.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Intelli")]
        IntelliPromptPopupContentAttribute,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Intelli")]
        IntelliPromptPopupContentAncestorElementHierarchy,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Intelli")]
        IntelliPromptPopupContentCDataSection,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Intelli")]
        IntelliPromptPopupContentComment,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Intelli")]
        IntelliPromptPopupContentElement,
        /// <summary>
        /// A suppression covers only the member it is attached to, so each new member needs its own
        /// copy.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Intelli")]
        IntelliPromptPopupContentFacet,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Intelli")]
        IntelliPromptPopupContentNamespace,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Intelli")]
        IntelliPromptPopupContentNamespacePrefix,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Intelli")]
        IntelliPromptPopupContentParentElement,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Intelli")]
        IntelliPromptPopupContentIntelliPrompt,
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Intelli")]
        IntelliPromptPopupContentEnumerationValue,
        /// <summary>
        /// Adding new members after this last one leaves every existing numeric value unchanged.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Intelli")]
        IntelliPromptPopupContentWildcard
    }
}
