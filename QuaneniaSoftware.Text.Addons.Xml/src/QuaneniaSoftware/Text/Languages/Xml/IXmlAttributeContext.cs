using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Schema;

namespace QuaneniaSoftware.Text.Languages.Xml {
	
	/// <summary>
	/// Represents a XML attribute.
	/// </summary>
	public interface IXmlAttributeContext {
		
		/// <summary>
		/// Gets the <see cref="IXmlElementContext"/>.
		/// </summary>
		/// <value>The <see cref="IXmlElementContext"/>.</value>
		IXmlElementContext Element { get; }

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		string Name { get; }

		/// <summary>
		/// Gets the <see cref="TextSnapshotRange"/> in which the name occurs.
		/// </summary>
		/// <value>A <see cref="TextSnapshotRange"/>; or <see cref="TextSnapshotRange.Empty"/> if undefined.</value>
		TextSnapshotRange NameSnapshotRange { get; }

		/// <summary>
		/// Gets the namespace for the attribute.
		/// </summary>
		/// <value>The namespace for the attribute.</value>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Namespace")]
		string Namespace { get; }

		/// <summary>
		/// Gets the namespace prefix for the attribute.
		/// </summary>
		/// <value>The namespace prefix for the attribute.</value>
		string NamespacePrefix { get; }

		/// <summary>
		/// Gets the <see cref="XmlQualifiedName"/>.
		/// </summary>
		/// <value>The <see cref="XmlQualifiedName"/>.</value>
		XmlQualifiedName QualifiedName { get; }

		/// <summary>
		/// Gets the <see cref="XmlSchemaAttribute"/>.
		/// </summary>
		/// <value>The <see cref="XmlSchemaAttribute"/>.</value>
		XmlSchemaAttribute SchemaAttribute { get; }

	}
}
