using System.Text;
using System.Xml.Schema;
using QuaneniaSoftware.Products.SyntaxEditor.Addons.Xml;
using QuaneniaSoftware.Text.Languages.Xml;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Support;

namespace ContentProviders {
	/// <summary>
	/// Represents a content provider for the target attribute of an XML context.
	/// </summary>
	internal class AttributeContentProvider : SchemaContentProvider {

		private readonly IXmlContext context;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public AttributeContentProvider(IXmlContext context) : base(context.SchemaResolver) {
			// The base constructor call runs first and already reads context.SchemaResolver, so a
			// null context fails there with a NullReferenceException before this check is reached.
			if (context == null)
				throw new System.ArgumentNullException("context");
			this.context = context;
		}

		/// <summary>
		/// Gets the contents.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.HtmlContentProvider.Escape(System.String)")]
		public override string GetContentText() {
			// Get the target attribute context
			IXmlAttributeContext attributeContext = this.context.TargetAttribute;
			if (attributeContext == null)
				return null;

			// Build the popup contents
			StringBuilder builder = new StringBuilder();

			// Add the attribute name
			builder.Append("<b>");
			builder.Append(SR.GetString(SRName.IntelliPromptPopupContentAttribute));
			builder.Append(":</b> <font transform=\"Escape\">");
			// Names come from the edited document, so they are escaped before being embedded in
			// the markup that HtmlContentProvider parses.
			builder.Append(HtmlContentProvider.Escape(this.context.TargetAttribute.Name));
			builder.Append("</font><br /><br />");

			// Add the namespace and prefix
			if (!string.IsNullOrEmpty(this.context.TargetAttribute.Namespace)) {
				// Add both
				if (!string.IsNullOrEmpty(this.context.TargetAttribute.NamespacePrefix)) {
					builder.Append("<b>");
					builder.Append(SR.GetString(SRName.IntelliPromptPopupContentNamespace));
					builder.Append(":</b> <font transform=\"Escape\">");
					builder.Append(HtmlContentProvider.Escape(this.context.TargetAttribute.NamespacePrefix));
					builder.Append("</font> = <font transform=\"Escape\">");
					builder.Append(HtmlContentProvider.Escape(this.context.TargetAttribute.Namespace));
					builder.Append("</font><br />");
				}

				// Add just the namespace
				else {
					builder.Append("<b>");
					builder.Append(SR.GetString(SRName.IntelliPromptPopupContentNamespace));
					builder.Append(":</b> <font transform=\"Escape\">");
					builder.Append(HtmlContentProvider.Escape(this.context.TargetAttribute.Namespace));
					builder.Append("</font><br />");
				}
			}
			
			// Use the parent element's namespace
			else if ((this.context.TargetElement != null) && (!string.IsNullOrEmpty(this.context.TargetElement.Namespace))) {
				builder.Append("<b>");
				builder.Append(SR.GetString(SRName.IntelliPromptPopupContentNamespace));
				builder.Append(":</b> <font transform=\"Escape\">");
				builder.Append(HtmlContentProvider.Escape(this.context.TargetElement.Namespace));
				builder.Append("</font><br />");
			}

			// Display type information
			if (attributeContext.SchemaAttribute != null)
				this.AppendDocumentation(builder, attributeContext.SchemaAttribute);

			// Display parent element
			if (context.TargetElement != null) {
				builder.Append("<br /><br /><b>");
				builder.Append(SR.GetString(SRName.IntelliPromptPopupContentParentElement));
				builder.Append(":</b> <font transform=\"Escape\">");
				// When a prefix exists, the table string opens a span that the appended "</font>"
				// closes; the prefix and the name are emitted as separate escaped spans.
				builder.Append(!string.IsNullOrEmpty(context.TargetElement.NamespacePrefix) ? StringTable.GetString(398) + HtmlContentProvider.Escape(context.TargetElement.NamespacePrefix + ":") + "</font>" : string.Empty);
				builder.Append("<font transform=\"Escape\">");
				builder.Append(HtmlContentProvider.Escape(context.TargetElement.Name));
				builder.Append("</font>");
			}

			// Return built string
			return builder.ToString();
		}
	}

	/// <summary>
	/// Represents a content provider for the target element of an XML context.
	/// </summary>
	internal class ElementContentProvider : SchemaContentProvider {

		private readonly IXmlContext context;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public ElementContentProvider(IXmlContext context) : base(context.SchemaResolver) {
			// As with attributes, context is dereferenced by the base constructor call before this
			// check runs.
			if (context == null)
				throw new System.ArgumentNullException("context");
			this.context = context;
		}

		/// <summary>
		/// Gets the contents.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.HtmlContentProvider.Escape(System.String)")]
		public override string GetContentText() {
			// Get the target element context
			IXmlElementContext elementContext = this.context.TargetElement;
			if (elementContext == null)
				return null;

			// Build the popup contents
			StringBuilder builder = new StringBuilder();

			// Add the element name
			builder.Append("<b>");
			builder.Append(SR.GetString(SRName.IntelliPromptPopupContentElement));
			builder.Append(":</b> <font transform=\"Escape\">");
			builder.Append(HtmlContentProvider.Escape(context.TargetElement.Name));
			builder.Append("</font><br /><br />");

			// Add the namespace and prefix
			if (!string.IsNullOrEmpty(context.TargetElement.Namespace)) {
				// Add both
				if (!string.IsNullOrEmpty(context.TargetElement.NamespacePrefix)) {
					builder.Append("<b>");
					builder.Append(SR.GetString(SRName.IntelliPromptPopupContentNamespace));
					builder.Append(":</b> <font transform=\"Escape\">");
					builder.Append(HtmlContentProvider.Escape(context.TargetElement.NamespacePrefix));
					builder.Append("</font> = <font transform=\"Escape\">");
					builder.Append(HtmlContentProvider.Escape(context.TargetElement.Namespace));
					builder.Append("</font><br />");
				}

				// Add just the namespace
				else {
					builder.Append("<b>");
					builder.Append(SR.GetString(SRName.IntelliPromptPopupContentNamespace));
					builder.Append(":</b> <font transform=\"Escape\">");
					builder.Append(HtmlContentProvider.Escape(context.TargetElement.Namespace));
					builder.Append("</font><br />");
				}
			}

			// Display type information
			if (context.TargetElement.SchemaElement != null)
				this.AppendDocumentation(builder, context.TargetElement.SchemaElement);
			
			// Display parent element hierarchy
			if ((context.ElementHierarchy != null) && (context.ElementHierarchy.Count > 0)) {
				builder.Append("<br /><br /><b>");
				builder.Append(SR.GetString(SRName.IntelliPromptPopupContentAncestorElementHierarchy));
				builder.Append(":</b>");
				// Each entry but the last is followed by a line break and a non-breaking space, so
				// three ancestors produce three lines with two separators.
				for (int i = 0; i < context.ElementHierarchy.Count; i++) {
					IXmlElementContext elementHierarchyContext = context.ElementHierarchy[i];
					builder.Append(!string.IsNullOrEmpty(elementHierarchyContext.NamespacePrefix) ? StringTable.GetString(398) + HtmlContentProvider.Escape(elementHierarchyContext.NamespacePrefix + ":") + "</font>" : string.Empty);
					builder.Append("<font transform=\"Escape\">");
					builder.Append(HtmlContentProvider.Escape(elementHierarchyContext.Name));
					builder.Append("</font>");
					if (i < context.ElementHierarchy.Count - 1)
						builder.Append("<br />&nbsp;");
				}
			}

			// Return built string
			return builder.ToString();
		}
	}

	/// <summary>
	/// Represents a content provider of XML-specific resolution information.
	/// </summary>
	internal abstract class SchemaContentProvider : IContentProvider {

		private IXmlSchemaResolver schemaResolver;

		/// <summary>
		/// Gets the contents of the IntelliPrompt element.
		/// </summary>
		/// <returns>The content of the IntelliPrompt element.</returns>
		public abstract string GetContentText();

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		protected SchemaContentProvider(IXmlSchemaResolver resolver) {
			this.SchemaResolver = resolver;
		}

		/// <summary>
		/// Appends schema documentation to the specified string.
		/// </summary>
		protected void AppendDocumentation(StringBuilder builder, XmlSchemaAnnotated schemaObject) {
			// Without a resolver no documentation is looked up, and the popup shows only the name
			// and namespace lines.
			if (this.schemaResolver == null)
				return;

			// Get the documentation string
			string documentationString = this.schemaResolver.GetDocumentation(schemaObject);
			if (!string.IsNullOrEmpty(documentationString)) {
				builder.Append("<br /><br />");
				builder.Append(HtmlContentProvider.Escape(documentationString));
				// The documentation is escaped before the table string is appended after it, so
				// text from the schema cannot add markup.
				builder.Append(StringTable.GetString(224));
			}
		}

		/// <summary>
		/// Gets the content to display.
		/// </summary>
		/// <returns>The content to display, or <c>null</c> when there is none.</returns>
		public object GetContent() {
			string contentText = this.GetContentText();
			// Null or empty text yields no content object at all rather than an empty popup.
			if (string.IsNullOrEmpty(contentText))
				return null;

			HtmlContentProvider htmlProvider = new HtmlContentProvider(contentText);
			return htmlProvider.GetContent();
		}

		/// <summary>
		/// Gets the schema resolver.
		/// </summary>
		/// <value>The schema resolver.</value>
		public IXmlSchemaResolver SchemaResolver {
			get { return this.schemaResolver; }
			private set { this.schemaResolver = value; }
		}
	}

	/// <summary>
	/// Represents a content provider that displays a single localized string.
	/// </summary>
	internal class ResourceContentProvider : SchemaContentProvider {

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public ResourceContentProvider(IXmlSchemaResolver resolver) : base(resolver) {}

		/// <summary>
		/// Gets the contents.
		/// </summary>
		public override string GetContentText() {
			// The localized text sits between two table strings that wrap it in markup, so the
			// resource value itself need not contain any.
			string result = StringTable.GetString(567) + SR.GetString(SRName.IntelliPromptPopupContentIntelliPrompt) + StringTable.GetString(224);
			return result;
		}
	}

	/// <summary>
	/// Represents a content provider for an enumeration facet.
	/// </summary>
	internal class EnumerationContentProvider : SchemaContentProvider {
		private XmlSchemaEnumerationFacet enumerationFacet;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public EnumerationContentProvider(IXmlSchemaResolver resolver, XmlSchemaEnumerationFacet facet) : base(resolver) {
			if (facet == null)
				throw new System.ArgumentNullException("facet");
			this.enumerationFacet = facet;
		}

		/// <summary>
		/// Gets the contents.
		/// </summary>
		public override string GetContentText() {
			StringBuilder builder = new StringBuilder();
			builder.Append("<b>");
			builder.Append(SR.GetString(SRName.IntelliPromptPopupContentEnumerationValue));
			builder.Append(":</b> <font transform=\"Escape\">");
			builder.Append(HtmlContentProvider.Escape(this.enumerationFacet.Value));
			builder.Append("</font>");
			// The value comes straight from the schema facet and may contain markup characters,
			// which is why it is escaped.
			this.AppendDocumentation(builder, this.enumerationFacet);
			return builder.ToString();
		}
	}

	/// <summary>
	/// Represents a content provider for a schema attribute.
	/// </summary>
	internal class AttributeSchemaContentProvider : SchemaContentProvider {
		private XmlSchemaAttribute schemaAttribute;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public AttributeSchemaContentProvider(IXmlSchemaResolver resolver, XmlSchemaAttribute attribute) : base(resolver) {
			if (attribute == null)
				throw new System.ArgumentNullException("attribute");
			this.schemaAttribute = attribute;
		}

		/// <summary>
		/// Gets the contents.
		/// </summary>
		public override string GetContentText() {
			StringBuilder builder = new StringBuilder();
			builder.Append("<b>");
			builder.Append(SR.GetString(SRName.IntelliPromptPopupContentAttribute));
			builder.Append(":</b> <font transform=\"Escape\">");
			builder.Append(HtmlContentProvider.Escape(this.schemaAttribute.QualifiedName.Name));
			builder.Append("</font>");
			// The namespace shown is that of the attribute's own qualified name.
			if (!string.IsNullOrEmpty(this.schemaAttribute.QualifiedName.Namespace)) {
				builder.Append("<br /><b>");
				builder.Append(SR.GetString(SRName.IntelliPromptPopupContentNamespace));
				builder.Append(":</b> <font transform=\"Escape\">");
				builder.Append(HtmlContentProvider.Escape(this.schemaAttribute.QualifiedName.Namespace));
				builder.Append("</font>");
			}

			this.AppendDocumentation(builder, this.schemaAttribute);
			return builder.ToString();
		}
	}

	/// <summary>
	/// Represents a content provider for a schema element.
	/// </summary>
	internal class ElementSchemaContentProvider : SchemaContentProvider {
		private XmlSchemaElement schemaElement;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public ElementSchemaContentProvider(IXmlSchemaResolver resolver, XmlSchemaElement element) : base(resolver) {
			if (element == null)
				throw new System.ArgumentNullException("element");
			this.schemaElement = element;
		}

		/// <summary>
		/// Gets the contents.
		/// </summary>
		public override string GetContentText() {
			StringBuilder builder = new StringBuilder();
			builder.Append("<b>");
			builder.Append(SR.GetString(SRName.IntelliPromptPopupContentElement));
			builder.Append(":</b> <font transform=\"Escape\">");
			builder.Append(HtmlContentProvider.Escape(this.schemaElement.QualifiedName.Name));
			builder.Append("</font>");
			if (!string.IsNullOrEmpty(this.schemaElement.QualifiedName.Namespace)) {
				builder.Append("<br /><b>");
				builder.Append(SR.GetString(SRName.IntelliPromptPopupContentNamespace));
				builder.Append(":</b> <font transform=\"Escape\">");
				builder.Append(HtmlContentProvider.Escape(this.schemaElement.QualifiedName.Namespace));
				builder.Append("</font>");
			}
			this.AppendDocumentation(builder, this.schemaElement);
			return builder.ToString();
		}
	}

	/// <summary>
	/// Represents a content provider for a schema wildcard.
	/// </summary>
	internal class WildcardContentProvider : SchemaContentProvider {

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		public WildcardContentProvider(IXmlSchemaResolver resolver) : base(resolver) {}

		/// <summary>
		/// Gets the contents.
		/// </summary>
		public override string GetContentText() {
			string result = StringTable.GetString(683) + SR.GetString(SRName.IntelliPromptPopupContentWildcard) + StringTable.GetString(224);
			return result;
		}
	}

}
