using System;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Text.Utility;
using System.Text;
using Support;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation {
	/// <summary>
	/// Provides a <see cref="IContentProvider"/> base implementation for a .NET type or member.
	/// </summary>
	public abstract class DotNetContentProviderBase : IContentProvider {

		[Flags]
		public enum TypeReferenceDisplayOptions {
			None				= 0x00,
			FullName			= 0x01,
			UseNativeTypeKeywords	= 0x02,
			CanHighlightTypeNames = 0x04,
		}

		private static readonly object _ignoreOutputInDocumentationComment = new object();

		private IProjectAssembly _projectAssembly;

		/// <summary>
		/// Formats a documentation comment CRef.
		/// </summary>
		/// <param name="cref">The CRef to format.</param>
		/// <returns>The formatted <paramref name="cref"/>.</returns>
		protected abstract string FormatCRef(string cref);

		/// <summary>
		/// Returns the rendered HTML snippet.
		/// </summary>
		/// <returns>The rendered HTML snippet.</returns>
		public abstract string GetHtmlSnippet();

		/// <summary>
		/// Initializes a new instance of the <see cref="DotNetContentProviderBase"/> class.
		/// </summary>
		/// <param name="projectAssembly">The <see cref="IProjectAssembly"/> that references are resolved within.</param>
		protected DotNetContentProviderBase(IProjectAssembly projectAssembly) {
			this.ProjectAssembly = projectAssembly;
		}

		/// <summary>
		/// Transforms the specified element to one that doesn't support links.
		/// </summary>
		/// <param name="e">The element to transform.</param>
		/// <returns>The transformed element.</returns>
		private XNode RemoveLinks(XElement e) {
			// Only annotated elements are rewritten; the root and every param, paramref, see and
			// typeparam element get the annotation in TransformDocumentationComment, and all other
			// elements fall through to the anonymous wrapper below.
			if ((e.Annotation<object>() == _ignoreOutputInDocumentationComment) && (e.Name != null)) {
				var elementName = e.Name.LocalName;

				// The element named by this resource string is rebuilt under the same name, with
				// its children transformed recursively, so it survives into the output as markup.
				if (elementName == ResourceStrings.LookupString(1188)) {
					return new XElement(
						ResourceStrings.LookupString(1188),
						e.Nodes().Select(TransformDocumentationCommentNode)
					);
				}
				else if ((elementName == XmlCommentSupport.XmlParamRef) || (elementName == XmlCommentSupport.XmlSee)) {
					// A see or paramref element without a cref attribute, or one whose formatted
					// cref is null or empty, is not dropped; it falls through and is wrapped like
					// any unannotated element.
					var crefAttribute = e.Attribute(ResourceStrings.LookupString(1241));
					if (crefAttribute != null) {
						var cref = FormatCRef(crefAttribute.Value);
						if (!string.IsNullOrEmpty(cref))
							return new XText(cref);
					}
				}
				else if ((elementName == XmlCommentSupport.XmlParam) || (elementName == XmlCommentSupport.XmlTypeParam)) {
					// A param or typeparam element is replaced by its name as plain text; without
					// a name attribute it falls through to the wrapper.
					var name = e.Attribute(XmlCommentSupport.XmlName);
					if (name != null)
						return new XText(name.Value);
				}
			}

			// Every other element becomes an anonymous element with its children transformed, so
			// nested links are still resolved at any depth.
			return new XElement(
				XmlCommentSupport.XmlAnonymous,
				from node in e.Nodes() select TransformDocumentationCommentElement(node)
			);
		}

		/// <summary>
		/// Appends a documentation comment to the HTML snippet.
		/// </summary>
		/// <param name="htmlSnippet">The HTML snippet.</param>
		/// <param name="typeDef">The <see cref="ITypeDefinition"/> for which to append.</param>
		protected void AppendDocumentationComment(StringBuilder htmlSnippet, ITypeDefinition typeDef) {
			if (htmlSnippet == null) throw new ArgumentNullException("htmlSnippet");
			if (typeDef == null)
				return;

			// The type's own assembly name selects the documentation source, which may be the
			// project assembly itself or one of its references.
			var assemblyDocumentation = GetAssemblyDocumentation(((ITypeReference)typeDef).AssemblyName);
			if (assemblyDocumentation != null) {
				var docs = assemblyDocumentation.GetDocumentation(typeDef);
				if (docs != null) {
					var documentationComment = docs.GetSummary();
					if (!string.IsNullOrEmpty(documentationComment)) {
						documentationComment = TransformDocumentationComment(documentationComment);
						if (!string.IsNullOrEmpty(documentationComment)) {
							htmlSnippet.Append("<div class=\"af_codeRangeCompleteTip_comment\">");
							htmlSnippet.Append("<div class=\"af_codeRangeCompleteTip_row\">");
							htmlSnippet.Append(documentationComment);
							htmlSnippet.Append("</div></div>");
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends a documentation comment to the HTML snippet.
		/// </summary>
		/// <param name="htmlSnippet">The HTML snippet.</param>
		/// <param name="typeMemberDef">The <see cref="ITypeMemberDefinition"/> for which to append.</param>
		protected void AppendDocumentationComment(StringBuilder htmlSnippet, ITypeMemberDefinition typeMemberDef) {
			if (htmlSnippet == null) throw new ArgumentNullException("htmlSnippet");
			if ((typeMemberDef == null) || (typeMemberDef.DeclaringType == null))
				return;

			var assemblyDocumentation = GetAssemblyDocumentation(typeMemberDef.DeclaringType.AssemblyName);
			if (assemblyDocumentation != null) {
				var docs = assemblyDocumentation.GetDocumentation(typeMemberDef);
				if (docs != null) {
					var documentationComment = docs.GetSummary();
					if (!string.IsNullOrEmpty(documentationComment)) {
						documentationComment = TransformDocumentationComment(documentationComment);
						if (!string.IsNullOrEmpty(documentationComment)) {
							htmlSnippet.Append("<div class=\"af_codeRangeCompleteTip_comment\">");
							htmlSnippet.Append("<div class=\"af_codeRangeCompleteTip_row\">");
							htmlSnippet.Append(documentationComment);
							htmlSnippet.Append("</div></div>");
						}
					}
				}
			}
		}

		protected void AppendDocumentationComment(StringBuilder htmlSnippet, ITypeMemberDefinition typeMemberDef, string parameterName) {
			if ((typeMemberDef == null) || (typeMemberDef.DeclaringType == null))
				return;

			var assemblyDocumentation = GetAssemblyDocumentation(typeMemberDef.DeclaringType.AssemblyName);
			var docs = (assemblyDocumentation != null) ? assemblyDocumentation.GetDocumentation(typeMemberDef) : null;
			var documentationComment = (docs != null) ? TransformDocumentationComment(docs.GetParameter(parameterName)) : null;
			if (!string.IsNullOrEmpty(documentationComment)) {
				htmlSnippet.Append("<div class=\"af_codeRangeCompleteTip_comment\">");
				htmlSnippet.Append("<div class=\"af_codeRangeCompleteTip_row\"><b>");
				htmlSnippet.Append(HtmlContentProvider.Escape(parameterName));
				htmlSnippet.Append(":</b> ");
				htmlSnippet.Append(documentationComment);
				htmlSnippet.Append("</div></div>");
			}
		}

		internal static void AppendIcon(StringBuilder htmlSnippet, string imageKey) {
			if (!string.IsNullOrEmpty(imageKey))
				htmlSnippet.Append("<img src=\"" + HtmlContentProvider.Escape(imageKey) + "\" />");
		}

		internal static string GetCommonImageKey(ITypeReference typeReference) {
			ITypeDefinition typeDefinition = typeReference as ITypeDefinition;
			if (typeDefinition == null)
				return null;
			if (typeDefinition.IsTypeParameter)
				return CommonImage.TypeParameter.ToString();

			string kind = (typeDefinition.Kind == TypeDefinitionKind.Unknown) ? null : typeDefinition.Kind.ToString();
			switch (typeDefinition.Access) {
				case TypeAccess.Public:
					return kind + "Public";
				case TypeAccess.Private:
					return kind + "Private";
				case TypeAccess.Family:
					return kind + "Protected";
				default:
					return kind + "Internal";
			}
		}

		internal static string GetCommonImageKey(ITypeMemberDefinition member) {
			string kind;
			switch (member.Kind) {
				case TypeMemberDefinitionKind.Event:
					kind = "Event";
					break;
				case TypeMemberDefinitionKind.Field:
					kind = member.IsLiteral ? "Constant" : "Field";
					break;
				case TypeMemberDefinitionKind.Operator:
					kind = "Operator";
					break;
				case TypeMemberDefinitionKind.Property:
				case TypeMemberDefinitionKind.Indexer:
					kind = "Property";
					break;
				default:
					kind = member.IsExtension ? "ExtensionMethod" : "Method";
					break;
			}
			switch (member.Access) {
				case TypeMemberAccess.Public:
					return kind + "Public";
				case TypeMemberAccess.Private:
					return kind + "Private";
				case TypeMemberAccess.Family:
					return kind + "Protected";
				default:
					return kind + "Internal";
			}
		}

		/// <summary>
		/// Returns the <see cref="IAssemblyDocumentation"/> for the specified <see cref="IAssemblyName"/>.
		/// </summary>
		/// <param name="assemblyName">The <see cref="IAssemblyName"/> to return the <see cref="IAssemblyDocumentation"/> for.</param>
		/// <returns>The <see cref="IAssemblyDocumentation"/> for the specified <see cref="IAssemblyName"/> or <see langword="null"/> if not found.</returns>
		protected IAssemblyDocumentation GetAssemblyDocumentation(IAssemblyName assemblyName) {
			if ((assemblyName != null) && (this.ProjectAssembly != null)) {
				// The project assembly is checked first; only when the names differ is the
				// reference list searched.
				IAssembly assembly = (this.ProjectAssembly.GetAssemblyName() == assemblyName ? this.ProjectAssembly : null);
				if (assembly == null) {
					var assemblyReference = this.ProjectAssembly.AssemblyReferences[assemblyName];
					if (assemblyReference != null)
						assembly = assemblyReference.Assembly;
				}
				if (assembly != null)
					return assembly.Documentation;
			}
			return null;
		}

		/// <summary>
		/// Returns content as any arbitrary object that a content provider can interpret.  If no content can be supplied, simply returns null.
		/// </summary>
		/// <returns>The content.</returns>
		public object GetContent() {
			var htmlSnippet = this.GetHtmlSnippet();
			if (!string.IsNullOrEmpty(htmlSnippet))
				return new HtmlContentProvider(htmlSnippet).GetContent();
			return null;
		}

		/// <summary>
		/// Gets the project assembly within which references are resolved.
		/// </summary>
		public IProjectAssembly ProjectAssembly {
			get { return _projectAssembly; }
			private set { _projectAssembly = value; }
		}

		/// <summary>
		/// Transforms the documentation comment into HTML.
		/// </summary>
		/// <param name="documentation">The documentation.</param>
		/// <returns>The HTML.</returns>
		protected virtual string TransformDocumentationComment(string documentation) {
			if (!string.IsNullOrEmpty(documentation)) {
				try {
					// Wrapping in a single anonymous root lets a summary with several top-level
					// nodes or loose text parse as one document.
					var document = XDocument.Parse(
						"<anonymous>" +
						documentation +
						"</anonymous>"
					);

					var root = document.Root;
					if (root != null) {
						// The root is annotated so the first RemoveLinks call takes the annotated
						// branch; since its name is not one of the link names, it ends up as the
						// anonymous wrapper, whose children are then concatenated below.
						root.AddAnnotation(_ignoreOutputInDocumentationComment);

						foreach (var child in root.Descendants(XmlCommentSupport.XmlParam))
							child.AddAnnotation(_ignoreOutputInDocumentationComment);
						foreach (var child in root.Descendants(XmlCommentSupport.XmlParamRef))
							child.AddAnnotation(_ignoreOutputInDocumentationComment);
						foreach (var child in root.Descendants(XmlCommentSupport.XmlSee))
							child.AddAnnotation(_ignoreOutputInDocumentationComment);
						foreach (var child in root.Descendants(XmlCommentSupport.XmlTypeParam))
							child.AddAnnotation(_ignoreOutputInDocumentationComment);

						// RemoveLinks returns an XText rather than an element when the root itself
						// is turned into text, and the as cast then yields null, which makes this
						// method return null.
						root = RemoveLinks(root) as XElement;
					}

					if (root != null) {
						// Only the root's child nodes are serialized, so the wrapper's own tags
						// never reach the output; for example, "a <see cref=X/> b" becomes "a " +
						// formatted X + " b", then trimmed.
						documentation = root.Nodes().Aggregate(string.Empty, AggregateXNode).Trim();

						// The non-greedy match keeps adjacent para blocks separate, but without
						// RegexOptions.Singleline the dot does not cross line breaks, so a para
						// that spans lines is left unchanged.
						documentation = Regex.Replace(documentation, "<para>(.+?)</para>", "<p>$1</p>");
						// Empty para tags are removed entirely because they have no content to
						// wrap.
						documentation = documentation?
							.Replace("<para />", string.Empty)
							.Replace("<para/>", string.Empty)
							.Replace(Environment.NewLine + Environment.NewLine, string.Empty) // So "\r\n\r\n<p>" won't have extras "\r" chars
						;
					}
					else {
						return null;
					}
				}
				catch (System.Xml.XmlException) {
					// Ignore xml syntax errors
				}
			}

			// A null or empty input is returned unchanged.
			return documentation;
		}
		
		#region WpfDocumentationCommentTransformer

		/// <summary>
		/// Transforms a single XElement node
		/// </summary>
		/// <param name="e">The node.</param>
		/// <returns>The transformed node.</returns>
		private XNode TransformDocumentationCommentNode(XNode e) {
			var el = e as XElement;
			if (el != null)
				return RemoveLinks(el);
			return e;
		}


		/// <summary>
		/// Aggregation function that combines contents with strings
		/// </summary>
		/// <param name="e">The e.</param>
		/// <param name="n">The n.</param>
		/// <returns>The output string</returns>
		private static string AggregateXNode(string e, XNode n) {
			// XNode.ToString serializes text nodes with XML escaping and elements as markup, and
			// that result is inserted directly into the HTML.
			var s = n.ToString();
			string total = e + s;
			return total;
		}


		/// <summary>
		/// Transforms a documentation comment element, or returns the node unchanged if it is not an element
		/// </summary>
		/// <param name="e">The node.</param>
		/// <returns>The transformed node.</returns>
		private XNode TransformDocumentationCommentElement(XNode e) {
			var el = e as XElement;
			if (el != null)
				return RemoveLinks(el);
			return e;
		}

		#endregion
	}
}
