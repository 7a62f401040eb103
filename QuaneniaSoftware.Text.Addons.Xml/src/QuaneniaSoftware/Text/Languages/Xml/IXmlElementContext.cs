using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Schema;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Languages.Xml {
	
	/// <summary>
	/// Represents a XML element.
	/// </summary>
	public interface IXmlElementContext {

		/// <summary>
		/// Gets the associated <see cref="IAstNode"/>.
		/// </summary>
		/// <value>The <see cref="IAstNode"/> instance, if applicable; otherwise, <c>null</c>.</value>
		IAstNode AstNode { get; }

		/// <summary>
		/// Gets the <see cref="IXmlAttributeContext"/> instances.
		/// </summary>
		/// <value>An <see cref="IDictionary&lt;TKey, TValue&gt;"/> of <see cref="IXmlAttributeContext"/> instances.</value>
		IDictionary<XmlQualifiedName, IXmlAttributeContext> Attributes { get; }

		/// <summary>
		/// Gets the <see cref="TextSnapshotRange"/> in which the element end tag occurs.
		/// </summary>
		/// <value>
		/// A <see cref="TextSnapshotRange"/>; or <c>null</c> if the element does not have an
		/// end tag.
		/// </value>
		TextSnapshotRange? EndTagSnapshotRange { get; }

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		string Name { get; }

		/// <summary>
		/// Gets the namespace for the element.
		/// </summary>
		/// <value>The namespace for the element.</value>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Namespace")]
		string Namespace { get; }

		/// <summary>
		/// Gets the namespace prefix for the element.
		/// </summary>
		/// <value>The namespace prefix for the element.</value>
		string NamespacePrefix { get; }

		/// <summary>
		/// Gets the <see cref="XmlQualifiedName"/>.
		/// </summary>
		/// <value>The <see cref="XmlQualifiedName"/>.</value>
		XmlQualifiedName QualifiedName { get; }

		/// <summary>
		/// Gets the <see cref="XmlSchemaElement"/>.
		/// </summary>
		/// <value>The <see cref="XmlSchemaElement"/>.</value>
		XmlSchemaElement SchemaElement { get; }

		/// <summary>
		/// Gets the <see cref="TextSnapshotRange"/> in which the start tag name occurs.
		/// </summary>
		/// <value>A <see cref="TextSnapshotRange"/>; or <see cref="TextSnapshotRange.Empty"/> if undefined.</value>
		TextSnapshotRange StartTagNameSnapshotRange { get; }

	}
}
