using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Schema;

namespace QuaneniaSoftware.Text.Languages.Xml {

	/// <summary>
	/// Represents a service that resolves XML schemas.
	/// </summary>
	public interface IXmlSchemaResolver {

		/// <summary>
		/// Gets or sets the default namespace.
		/// </summary>
		/// <value>The default namespace.</value>
		string DefaultNamespace { get; set; }

		/// <summary>
		/// Gets a collection of mappings for default prefixes to namespace URIs that are
		/// referenced in the <see cref="SchemaSet"/>.
		/// </summary>
		/// <value>
		/// A collection of mappings for default prefixes to namespace URIs that are
		/// referenced in the <see cref="SchemaSet"/>.
		/// </value>
		IDictionary<string, string> DefaultNamespacePrefixMappings { get; }

		/// <summary>
		/// Returns the next child <see cref="XmlSchemaElement"/> for the specified parent <c>XmlSchemaElement</c>.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="name">The of the element.</param>
		/// <returns>The child <see cref="XmlSchemaElement"/>; or <c>null</c> if the element cannot be resolved.</returns>
		XmlSchemaElement GetChildSchemaElement(XmlSchemaElement parentElement, XmlQualifiedName name);

		/// <summary>
		/// Returns the child <see cref="XmlSchemaElement"/> instances for the specified parent <c>XmlSchemaElement</c>.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <returns>An <see cref="IEnumerable&lt;T&gt;"/> of <see cref="XmlSchemaElement"/> instances.</returns>
		IEnumerable<XmlSchemaElement> GetChildSchemaElements(XmlSchemaElement parentElement);

		/// <summary>
		/// Returns the documentation for the specified <see cref="XmlSchemaAnnotated"/>.
		/// </summary>
		/// <param name="source">The <see cref="XmlSchemaAnnotated"/> for which to retrieve documentation.</param>
		/// <returns>The documentation for the specified <see cref="XmlSchemaAnnotated"/>; or <c>null</c> if no documentation is available.</returns>
		string GetDocumentation(XmlSchemaAnnotated source);

		/// <summary>
		/// Returns the global <see cref="XmlSchemaElement"/> that matches the specified name.
		/// </summary>
		/// <param name="name">THe name of the element to retrieve.</param>
		/// <returns>The global <see cref="XmlSchemaElement"/>; or <c>null</c> if the element cannot be resolved.</returns>
		XmlSchemaElement GetGlobalSchemaElement(XmlQualifiedName name);

		/// <summary>
		/// Returns the global <see cref="XmlSchemaElement"/> instances.
		/// </summary>
		/// <returns>An <see cref="IEnumerable&lt;T&gt;"/> of <see cref="XmlSchemaElement"/> instances.</returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		IEnumerable<XmlSchemaElement> GetGlobalSchemaElements();

		/// <summary>
		/// Returns the <see cref="XmlSchemaAttribute"/> instances for the specified parent <c>XmlSchemaElement</c>.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <returns>An <see cref="IEnumerable&lt;T&gt;"/> of <see cref="XmlSchemaAttribute"/> instances.</returns>
		IEnumerable<XmlSchemaAttribute> GetSchemaAttributes(XmlSchemaElement parentElement);

		/// <summary>
		/// Resolves the <see cref="XmlSchemaAttribute"/>.
		/// </summary>
		/// <param name="attribute">The attribute to resolve.</param>
		/// <returns>The <see cref="XmlSchemaAttribute"/> that was resolved.</returns>
		XmlSchemaAttribute ResolveSchemaAttribute(XmlSchemaAttribute attribute);

		/// <summary>
		/// Gets or sets the parent <see cref="XmlSchemaSet"/>.
		/// </summary>
		/// <value>The parent <see cref="XmlSchemaSet"/>.</value>
		XmlSchemaSet SchemaSet { get; set; }
	}
}
