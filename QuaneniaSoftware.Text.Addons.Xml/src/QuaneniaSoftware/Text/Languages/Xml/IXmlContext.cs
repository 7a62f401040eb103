using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Languages.Xml {
	
	/// <summary>
	/// Represents a context within XML.
	/// </summary>
	public interface IXmlContext {
		
		/// <summary>
		/// Gets the element hierarchy.
		/// </summary>
		/// <value>
		/// An <see cref="IList&lt;T&gt;"/> object that provides an ordered list of <see cref="IXmlElementContext"/>
		/// instances to the current target <see cref="IXmlElementContext"/>; or a <c>null</c> reference if no parent <see cref="IXmlElementContext"/>.
		/// objects are available.
		/// </value>
		IList<IXmlElementContext> ElementHierarchy { get; }

		/// <summary>
		/// Gets the <see cref="TextSnapshotRange"/> that represents the context initialization range.
		/// </summary>
		/// <value>The <see cref="TextSnapshotRange"/> that represents the context initialization range.</value>
		TextSnapshotRange? InitializationSnapshotRange { get; }

		/// <summary>
		/// Gets a collection of the available namespace declarations.
		/// </summary>
		/// <value>A collection of the available namespace declarations.</value>
		/// <remarks>The collection keys are the prefixes, and the collection values are the namespaces.</remarks>
		IDictionary<string, string> NamespaceDeclarations { get; }

		/// <summary>
		/// Gets the <see cref="IXmlSchemaResolver"/>.
		/// </summary>
		/// <value>The <see cref="IXmlSchemaResolver"/>.</value>
		IXmlSchemaResolver SchemaResolver { get; }

		/// <summary>
		/// Gets the associated <see cref="TextSnapshotOffset"/>.
		/// </summary>
		/// <value>The <see cref="TextSnapshotOffset"/>.</value>
		TextSnapshotOffset SnapshotOffset { get; }

		/// <summary>
		/// Gets the <see cref="IXmlAttributeContext"/> for the target.
		/// </summary>
		/// <value>The <see cref="IXmlAttributeContext"/> for the target.</value>
		IXmlAttributeContext TargetAttribute { get; }

		/// <summary>
		/// Gets the <see cref="IXmlElementContext"/> for the target.
		/// </summary>
		/// <value>The <see cref="IXmlElementContext"/> for the target.</value>
		IXmlElementContext TargetElement { get; }

		/// <summary>
		/// Gets the <see cref="XmlContextType"/>.
		/// </summary>
		/// <value>The <see cref="XmlContextType"/>.</value>
		XmlContextType Type { get; }

	}
}
