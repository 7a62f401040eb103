using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.Xml;
using Localization;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace App.Schema {
	/// <see cref="IXmlAttributeContext" />
	internal class AttributeContext : IXmlAttributeContext {

		/// <summary>
		/// The parent element is required and set once; attributes never exist on their own.
		/// </summary>
		private IXmlElementContext element;
		private TextSnapshotRange nameSnapshotRange;
		private string namespacePrefix;
		private XmlQualifiedName qualifiedName;
		private XmlSchemaAttribute schemaAttribute;

		/// <summary>
		/// Initializes a new instance of the AttributeContext class.
		/// </summary>
		/// <param name="intermediateContext">The AttributeInfo that provides the intermediate context.</param>
		/// <param name="parentElement">The parent element that contains the attribute.</param>
		/// <param name="namespacePrefixMappings">The prefix to namespace mappings in scope for the attribute's parent element.</param>
		/// <exception cref="System.ArgumentNullException">
		/// intermediateContext is a null reference (Nothing in Visual Basic).
		/// -or-
		/// parentElement is a null reference (Nothing in Visual Basic).
		/// -or-
		/// namespacePrefixMappings is a null reference (Nothing in Visual Basic).
		/// </exception>
		public AttributeContext(AttributeInfo intermediateContext, IXmlElementContext parentElement, Dictionary<string, string> namespacePrefixMappings) {

			// Check parameters
			if (intermediateContext == null) throw new ArgumentNullException(StringLookup.GetString(5072));
			if (parentElement == null) throw new ArgumentNullException(StringLookup.GetString(5101));
			if (namespacePrefixMappings == null) throw new ArgumentNullException(StringLookup.GetString(5122));

			// Initialize properties
			this.Element = parentElement;
			this.NameSnapshotRange = intermediateContext.NameSnapshotRange;
			this.NamespacePrefix = intermediateContext.NamespacePrefix;
			string key = intermediateContext.NamespacePrefix ?? string.Empty;
			string value;
			// An empty or missing prefix leaves the attribute without a namespace, so an
			// unprefixed attribute never picks up the default namespace even when the mappings
			// hold one under the empty key. A prefix with no mapping also gives a null namespace.
			if ((key.Length == 0) || !namespacePrefixMappings.TryGetValue(key, out value)) value = null;
			// A null namespace makes the qualified name's namespace empty, so unprefixed
			// attributes are keyed by local name alone in the parent's attribute dictionary.
			this.QualifiedName = new XmlQualifiedName(intermediateContext.Name, value);
		}

		/// <see cref="IXmlAttributeContext.Element" />
		public IXmlElementContext Element {
			get { return element; }
			private set { element = value; }
		}

		/// <summary>
		/// Gets the name of the node.
		/// </summary>
		/// <value>The name of the node.</value>
		/// <remarks>The name will match the <see cref="QualifiedName" /> except for qualified element and attribute names.</remarks>
		public string Name {
			// Null-checked because QualifiedName can be reassigned, even though the constructor
			// always sets it.
			get { return ((this.QualifiedName != null) ? this.QualifiedName.Name : null); }
		}

		/// <see cref="IXmlAttributeContext.NameSnapshotRange" />
		public TextSnapshotRange NameSnapshotRange {
			get { return nameSnapshotRange; }
			private set { nameSnapshotRange = value; }
		}

		/// <summary>
		/// Gets the namespace of the node.
		/// </summary>
		/// <value>The namespace of the node.</value>
		public string Namespace {
			get { return ((this.QualifiedName != null) ? this.QualifiedName.Namespace : null); }
		}

		/// <see cref="IXmlAttributeContext.NamespacePrefix" />
		public string NamespacePrefix {
			get { return namespacePrefix; }
			private set { namespacePrefix = value; }
		}

		/// <see cref="IXmlAttributeContext.QualifiedName" />
		public XmlQualifiedName QualifiedName {
			get { return qualifiedName; }
			// Left settable inside the assembly so the name can be replaced after construction,
			// which changes Name and Namespace too.
			internal set { qualifiedName = value; }
		}

		/// <see cref="IXmlAttributeContext.SchemaAttribute" />
		public XmlSchemaAttribute SchemaAttribute {
			get { return schemaAttribute; }
			// Stays null until a schema match is assigned after construction.
			internal set { schemaAttribute = value; }
		}

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString() {
			return string.Concat(StringLookup.GetString(5155), this.Name, StringLookup.GetString(4674));
		}
	}
}
