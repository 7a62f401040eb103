/*
 * Builds an HTML snippet that describes one resolved type member in Visual Basic syntax, reading
 * the member from the memberResult field and the flags includeImage and ParameterIndex. The markup
 * is appended to one StringBuilder in a fixed order: the extension prefix, the icon, the kind
 * keyword, the declaring type, the name, the type arguments, the parameters, the As clause, the
 * member documentation and finally the current parameter's documentation. Defining CODE_ANALYSIS
 * keeps the SuppressMessage attribute on the method in the compiled output.
 */
#define CODE_ANALYSIS

using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Languages.VB.Implementation.ContentProviders;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Support;

namespace Editor.IntelliPrompt {
  /// <summary>
  /// Represents an <see cref="IContentProvider"/> implementation that displays HTML content for a member based on a <see cref="ITypeMemberResolverResult"/> result.
  /// </summary>
  internal partial class MemberHtmlSnippetProvider : VBContentProviderBase, IContentProvider, IParameterizedContentProvider {

    // Methods
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public override string GetHtmlSnippet() {

      ITypeMemberResolverResult result = this.memberResult;

      ITypeMemberDefinition member = result.Member;
      // With no member there is nothing to describe, so the caller gets null rather than an empty
      // snippet.
      if (member == null)
        return null;

      // Build the purpose description
      StringBuilder stringBuilder = new StringBuilder();
      StringBuilder sb = stringBuilder;

      // Detect extension methods (VB)
      if (member.IsExtension) {
        // The extension prefix appears only when the extension type is known and the resource
        // string is not empty.
        if (member.ExtensionType != null) {
          // Display the extension prefix
          string extensionPrefix = SR.GetString(SRName.IntelliPromptPopupContentVBExtensionPrefix);
          if (!String.IsNullOrEmpty(extensionPrefix)) {
            sb.Append("<span style=\"font-weight: bold;\">");
            sb.Append(HtmlContentProvider.Escape(extensionPrefix));
            sb.Append("</span></span>");
          }
        }
      }

      // Add the common image HTML
      if (this.includeImage) {
        // A non-breaking space keeps the icon separated from the keyword that follows.
        DotNetContentProviderBase.AppendIcon(sb, GetCommonImageKey(member));
        sb.Append("&nbsp;");
      }

      // Get return type
      ITypeReference returnType = member.ReturnType;
      if (returnType != null) {
        IQualifiedName qn = returnType.QualifiedName;
        // A return type whose last identifier is Void, such as System.Void, counts as no return
        // type. The method then shows as Sub and gets no As clause.
        if ((qn != null) && (qn.Identifiers.Count > 0) && (qn.Identifiers[qn.Identifiers.Count - 1].Text == "Void"))
          returnType = null;
      }

      // VB.NET Syntax
      switch (member.Kind) {
        case TypeMemberDefinitionKind.Constructor:
          // Constructors always show as Sub New with no return type, whatever ReturnType holds.
          returnType = null;
          sb.Append("<b>Sub</b> ");
          break;
        case TypeMemberDefinitionKind.Event:
          sb.Append("<b>Event</b> ");
          break;
        case TypeMemberDefinitionKind.Field:
          // Only literal fields get a keyword (Const). Other fields begin directly with the
          // declaring type.
          if (member.IsLiteral)
            sb.Append("<b>Const</b> ");
          break;
        case TypeMemberDefinitionKind.Method:
          if (returnType != null)
            sb.Append("<b>Function</b> ");
          else
            sb.Append("<b>Sub</b> ");
          break;
        case TypeMemberDefinitionKind.Property:
          sb.Append("<b>Property</b> ");
          break;
        case TypeMemberDefinitionKind.Indexer:
          sb.Append(ResourceStrings.LookupString(8531));
          break;
      }

      // Append the declaring type name
      if ((member.DeclaringType != null) && (member.Kind != TypeMemberDefinitionKind.Constructor)) {
        // The declaring type is skipped for constructors because their name is written as New
        // alone.
        AppendTypeReference(sb, member.DeclaringType, DotNetContentProviderBase.TypeReferenceDisplayOptions.UseNativeTypeKeywords | DotNetContentProviderBase.TypeReferenceDisplayOptions.CanHighlightTypeNames, "<span style=\"font-weight: normal;\">");
        if (member.Kind != TypeMemberDefinitionKind.Constructor)
          sb.Append(".");
      }

      // Append the member name or "New"
      if (member.Kind == TypeMemberDefinitionKind.Constructor)
        sb.Append("<b>New</b>");
      else
        sb.Append(HtmlContentProvider.Escape(member.Name));

      // Append the type arguments
      if ((member.IsGenericMethod) && (member.TypeArguments != null)) {
        // A generic method with no bound type arguments shows its type parameters. Otherwise it
        // shows the concrete arguments, for example "(Of Integer, String)" for two arguments.
        if (member.TypeArguments.Count == 0)
          AppendTypeParameters(sb, member.TypeParameters, DotNetContentProviderBase.TypeReferenceDisplayOptions.UseNativeTypeKeywords | DotNetContentProviderBase.TypeReferenceDisplayOptions.CanHighlightTypeNames, "<span style=\"font-weight: normal;\">");
        else {
          sb.Append("(Of ");
          // A separator comes before every argument except the first, so a single argument
          // produces no comma.
          for (int index = 0; index < member.TypeArguments.Count; index++) {
            if (index > 0)
              sb.Append(", ");
            AppendTypeReference(sb, member.TypeArguments[index], DotNetContentProviderBase.TypeReferenceDisplayOptions.UseNativeTypeKeywords | DotNetContentProviderBase.TypeReferenceDisplayOptions.CanHighlightTypeNames, "<span style=\"font-weight: normal;\">");
          }
          sb.Append(")");
        }
      }

      // Append the parameters
      switch (member.Kind) {
        // Constructors, methods and properties always get parentheses, even with zero parameters.
        // ParameterIndex is passed through to AppendParameters.
        case TypeMemberDefinitionKind.Constructor:
        case TypeMemberDefinitionKind.Method:
        case TypeMemberDefinitionKind.Property:
          sb.Append("(");
          AppendParameters(sb, member, DotNetContentProviderBase.TypeReferenceDisplayOptions.UseNativeTypeKeywords | DotNetContentProviderBase.TypeReferenceDisplayOptions.CanHighlightTypeNames, "<span style=\"font-weight: normal;\">", this.ParameterIndex);
          sb.Append(")");
          break;
        case TypeMemberDefinitionKind.Indexer:
          // An indexer gets parentheses only when it has at least one parameter.
          if (member.Parameters.Count > 0) {
            sb.Append("(");
            AppendParameters(sb, member, DotNetContentProviderBase.TypeReferenceDisplayOptions.UseNativeTypeKeywords | DotNetContentProviderBase.TypeReferenceDisplayOptions.CanHighlightTypeNames, "<span style=\"font-weight: normal;\">", this.ParameterIndex);
            sb.Append(")");
          }
          break;
      }

      // Append the return type
      if (returnType != null) {
        // The As clause is written only when a return type survived the Void and constructor
        // checks above.
        sb.Append(" <i>As</i> ");
        AppendTypeReference(sb, returnType, DotNetContentProviderBase.TypeReferenceDisplayOptions.UseNativeTypeKeywords | DotNetContentProviderBase.TypeReferenceDisplayOptions.CanHighlightTypeNames, "<span style=\"font-weight: normal;\">");
      }

      // Append type XML comments
      AppendDocumentationComment(sb, member);

      // Append parameter-specific XML comments
      if ((this.ParameterIndex != null) && (this.ParameterIndex.Value >= 0) && (this.ParameterIndex.Value < member.Parameters.Count)) {
        IParameterDefinition parameter = member.Parameters[this.ParameterIndex.Value];
        // A parameter that is null or has an empty name is skipped, since its documentation is
        // looked up by name.
        if ((parameter != null) && (!String.IsNullOrEmpty(parameter.Name)))
          AppendDocumentationComment(sb, member, parameter.Name);
      }

      // Get the string
      return sb.ToString();
    }
  }
}
