/*
 * Enumerates the identifiers used to look up localized strings for this add-on, as in
 * SR.GetString(SRName.IntelliPromptPopupContentVBIn). The first fourteen members form matching C#
 * and VB sets of seven popup labels, and each has a trailing comment giving its English text. The
 * last eight members carry no language prefix. Members take implicit values from zero in
 * declaration order, so inserting or reordering one renumbers every member after it.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet {
    /// <summary>
    /// The set of string identifier names for the string resources for this product.
    /// </summary>
    public enum SRName {

		/// <summary>
		/// Each IntelliPrompt member carries a CA1704 suppression for the "Intelli" word part,
		/// while the last eight members have none.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
        IntelliPromptPopupContentCSharpAnonymousType,	// Anonymous type
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
		IntelliPromptPopupContentCSharpCodeSnippetPrefix,	// Code Snippet (prefix)
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
		IntelliPromptPopupContentCSharpExtensionPrefix,	// Extension (prefix)
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
		IntelliPromptPopupContentCSharpIn,	// in
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
		IntelliPromptPopupContentCSharpLocalVariablePrefix,	// Local variable (prefix)
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
		IntelliPromptPopupContentCSharpParameterPrefix,	// Parameter (prefix)
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
		IntelliPromptPopupContentCSharpRangeVariablePrefix,	// Range variable (prefix)
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
		IntelliPromptPopupContentVBAnonymousType,	// Anonymous type
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
		IntelliPromptPopupContentVBCodeSnippetPrefix,	// Code Snippet (prefix)
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
		IntelliPromptPopupContentVBExtensionPrefix,	// Extension (prefix)
		/// <summary>
		/// Read by the VB type content provider as the "in" label placed before a type parameter's
		/// declaring member or type.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
		IntelliPromptPopupContentVBIn,	// in
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
		IntelliPromptPopupContentVBLocalVariablePrefix,	// Local variable (prefix)
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
		IntelliPromptPopupContentVBParameterPrefix,	// Parameter (prefix)
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
		IntelliPromptPopupContentVBRangeVariablePrefix,	// Range variable (prefix)
		/// <summary>
		/// These eight entries have no trailing text comment, so their displayed strings can't be
		/// read from this enum.
		/// </summary>
		HtmlContentProviderShortcut,
		IntelliPromptCapsule_SurroundableArgument_DisplayName,
		IntelliPromptView_ParameterInfo_Tip_Provider,
		IntelliPromptView_VariableInfo_Tip_LocalVariable,
		IntelliPromptView_VariableInfo_Tip_RangeVariable,
		QuickInfoLocalVariable,
		QuickInfoParameter,
		QuickInfoRangeVariable,
	}
}
